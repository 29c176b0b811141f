/// <summary>
/// The battle scene, on the default battlefield (minimal: loads its level; later issues fill it out).
/// </summary>
public class InBattleController : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.levelName[17]);
	}
}
