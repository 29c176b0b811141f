using Libra.Unity.UI;

/// <summary>
/// The pop-up that buys energy (minimal: opens its prefab; later issues fill it out).
/// </summary>
public class LogicBuyEnergy : LIBUnityUIObj<BaseUGUI>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIBuyEnergy", string.Empty);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
