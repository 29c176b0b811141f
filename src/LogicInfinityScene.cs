/// <summary>
/// The infinity tower scene: its level and the HUD that leads back to the town.
/// </summary>
public class LogicInfinityScene : ComLevelObj
{
	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_INFINITY);
	}

	protected override void OnLevelLoadFinish()
	{
		LegendRoot.GetInstance().ActiveObj(new LogicSceneHUD("UI/Infinity/HUDInfinity"));
	}
}
