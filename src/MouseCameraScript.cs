using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The camera panned along the town between its two ends, pushed by the town's arrows; a tutorial
/// can block it while it leads the taps, and move it itself.
/// </summary>
public class MouseCameraScript : MonoBehaviour
{
	public static bool TutorialBlock;

	private const float k_StartX = -100f;
	private const float k_EndX = 100f;
	private const float k_Speed = 100f;

	public UnityAction MoveEvent;
	public UnityAction MoveStartEvent;
	public UnityAction MoveEndEvent;

	/// <summary>
	/// Puts the camera at x along the scene's pan axis.
	/// </summary>
	public void SetCameraPosition(float x)
	{
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
	}

	/// <summary>
	/// One frame of a push: a positive force pans toward the start, a negative one toward the end;
	/// reaching an end tells of it after the move.
	/// </summary>
	public void MoveByForce(float force)
	{
		if (TutorialBlock || !enabled)
		{
			return;
		}
		float x = Mathf.Clamp(transform.position.x - force * k_Speed * Time.deltaTime, k_StartX, k_EndX);
		SetCameraPosition(x);
		if (MoveEvent != null)
		{
			MoveEvent();
		}
		if (x <= k_StartX && MoveStartEvent != null)
		{
			MoveStartEvent();
		}
		else if (x >= k_EndX && MoveEndEvent != null)
		{
			MoveEndEvent();
		}
	}
}
