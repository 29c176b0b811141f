using Libra.Unity.UI;

/// <summary>
/// The pop-up offering more character or item slots when they run out (minimal: opens its prefab; later issues fill it out).
/// </summary>
public class LogicLackGrid : LIBUnityUIObj<BaseUGUI>
{
	public enum GridType
	{
		Character,
		Item
	}

	private GridType m_GridType;

	public LogicLackGrid(GridType gridType)
	{
		m_GridType = gridType;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Bag/UILackGrid", string.Empty);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
