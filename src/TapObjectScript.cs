using UnityEngine;

/// <summary>
/// Taps on the objects of a 3D scene (minimal: the block a tutorial sets while it leads the taps;
/// later issues fill it out).
/// </summary>
public class TapObjectScript : MonoBehaviour
{
	public static bool TutorialBlock;
}
