/// <summary>
/// The gacha scene after a battle (minimal: loads its level; later issues fill it out).
/// </summary>
public class LogicGachaScene : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_GACHA);
	}
}
