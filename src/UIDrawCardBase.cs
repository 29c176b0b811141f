using UnityEngine;

/// <summary>
/// Base of the summon screens: the draw animation, which the tutorials wait out.
/// </summary>
public class UIDrawCardBase : MonoBehaviour
{
	public static bool IsInDrawCardAnimation;
}
