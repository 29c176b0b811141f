using Libra.Unity.UI;

/// <summary>
/// The dungeon activity's main panel, reopened in the town on return from one of its battles.
/// </summary>
public class LogicDungeonActivityMainPanel : LIBUnityUIObj<UIEscOnly>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/DungeonActivity/UIDungeonActivityMainPanel", string.Empty);
		UIScript.onTapEsc = Finish;
	}
}
