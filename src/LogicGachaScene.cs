/// <summary>
/// The summon scene: loads its level, then opens the summon screen.
/// </summary>
public class LogicGachaScene : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_GACHA);
	}

	protected override void OnLevelLoadFinish()
	{
		base.OnLevelLoadFinish();
		LegendRoot.GetInstance().ActiveObj(new LogicGacha());
	}
}
