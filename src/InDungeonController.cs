/// <summary>
/// The dungeon scene (minimal: loads its level; later issues fill it out).
/// </summary>
public class InDungeonController : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle("Level_dungeon");
	}
}
