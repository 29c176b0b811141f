/*
 * Loads the arena prefab on an esc-only view whose esc button finishes this object.
 */
using Libra.Unity.UI;

/// <summary>
/// The arena.
/// </summary>
public class UIArenaNewController : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Arena/UIArenaNew", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
