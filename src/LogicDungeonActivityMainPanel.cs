using Libra.Unity.UI;

/// <summary>
/// The dungeon activity's main panel (as far as the town opens it; issue 12 owns this screen).
/// </summary>
public class LogicDungeonActivityMainPanel : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/DungeonActivity/UIDungeonActivityMainPanel", string.Empty);
	}
}
