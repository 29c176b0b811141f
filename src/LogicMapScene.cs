/// <summary>
/// The world map, from the city or back from a battle, opened on a region (-1: the last one) (minimal: loads its level; later issues fill it out).
/// </summary>
public class LogicMapScene : ComLevelObj
{
	private bool m_IsFromMainCity;
	private int m_RegionIndex;

	public LogicMapScene(bool isFromMainCity, int regionIndex)
	{
		m_IsFromMainCity = isFromMainCity;
		m_RegionIndex = regionIndex;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		LoadLevelByAssetbundle(ConstantData.LEVEL_MAP);
	}
}
