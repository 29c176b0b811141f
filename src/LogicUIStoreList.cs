using Libra.Unity.UI;

/// <summary>
/// The list of stores (minimal: opens its prefab; later issues fill it out).
/// </summary>
public class LogicUIStoreList : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIStoreList", string.Empty);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
