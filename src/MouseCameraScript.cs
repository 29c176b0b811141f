using UnityEngine;

/// <summary>
/// The camera dragged by the finger in a 3D scene (minimal: the block a tutorial sets while it leads
/// the taps, and the move a tutorial makes; later issues fill it out).
/// </summary>
public class MouseCameraScript : MonoBehaviour
{
	public static bool TutorialBlock;

	/// <summary>
	/// Puts the camera at x along the scene's pan axis.
	/// </summary>
	public void SetCameraPosition(float x)
	{
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
	}
}
