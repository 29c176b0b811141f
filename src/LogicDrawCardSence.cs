/// <summary>
/// The card drawing scene, with gems or friendship points (minimal: loads its level; later issues fill it out).
/// </summary>
public class LogicDrawCardSence : ComLevelObj
{
	private DrawCardType m_DrawCardType;

	public LogicDrawCardSence(DrawCardType drawCardType)
	{
		m_DrawCardType = drawCardType;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_DRAWCARD);
	}
}
