using Libra.Unity.UI;

/// <summary>
/// The shop of gems, gold or functions, opened on one of its tabs (minimal, until LogicIapShop.cs comes into the build with UIIap: opens its prefab; later issues fill it out).
/// </summary>
public class LogicIapShop : LIBUnityUIObj<BaseUGUI>
{
	private IapGoodsData.PurchaseType m_StartIapType;

	public LogicIapShop(IapGoodsData.PurchaseType iapType)
	{
		m_StartIapType = iapType;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIIap", string.Empty);
	}

	protected override bool GetPop()
	{
		return true;
	}
}
