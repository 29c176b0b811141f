using Libra.Unity.UI;

/// <summary>
/// The top-up pop-up for a number of points (minimal: opens its prefab; later issues fill it out).
/// </summary>
public class LogicChongZhi : LIBUnityUIObj<BaseUGUI>
{
	private int m_Points;

	public void SetPoints(int points)
	{
		m_Points = points;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIChongZhi", string.Empty);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
