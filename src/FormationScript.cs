using UnityEngine;

/// <summary>
/// The formation board of the formation screen (minimal: what a tutorial sets and hears while it
/// leads the taps; issue 12 fills it out).
/// </summary>
public class FormationScript : MonoBehaviour
{
	public delegate void CheckIndex(int index);

	public static bool EnableTutorialTapCharacter;

	public static bool EnableTutorialBlock;

	public CheckIndex onCheckCharacter;
}
