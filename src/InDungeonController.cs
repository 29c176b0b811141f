/// <summary>
/// The dungeon scene: its level and the HUD that leads back to the town.
/// </summary>
public class InDungeonController : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle("Level_dungeon");
	}

	protected override void OnLevelLoadFinish()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicSceneHUD("UI/Dungeon/HUDDungeon"));
	}
}
