using UnityEngine;

/// <summary>
/// The camera dragged by the finger in a 3D scene (minimal: the block a tutorial sets while it leads
/// the taps; later issues fill it out).
/// </summary>
public class MouseCameraScript : MonoBehaviour
{
	public static bool TutorialBlock;
}
