using Libra.Unity.UI;

/// <summary>
/// The list of in-app purchase packs (minimal: opens its prefab; later issues fill it out).
/// </summary>
public class LogicUIIAPList : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIIAPList", string.Empty);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
