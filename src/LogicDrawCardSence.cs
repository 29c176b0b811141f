/// <summary>
/// The card drawing scene, with gems or friendship points: it loads its level.
/// </summary>
public class LogicDrawCardSence : ComLevelObj
{
	public LogicDrawCardSence(DrawCardType drawCardType)
	{
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_DRAWCARD);
	}
}
