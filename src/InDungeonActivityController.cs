/// <summary>
/// The dungeon event scene (minimal: loads its level; later issues fill it out).
/// </summary>
public class InDungeonActivityController : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle("Level_dungeon");
	}
}
