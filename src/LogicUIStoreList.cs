using Libra.Unity.UI;

/// <summary>
/// The store list of the town's shop: the item market opens from it, the premium shop from its
/// purchase button.
/// </summary>
public class LogicUIStoreList : LIBUnityUIObj<UIStoreList>
{
	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIStoreList", string.Empty);
		UIScript.onEscBtn = Finish;
		UIScript.onIapBtn = LegendRoot.GetInstance().PopGoldShop;
		UIScript.onItem = (StoreData storeData) =>
		{
			if (storeData.storeType == ShopData.ShopType.Normal)
			{
				LegendRoot.GetInstance().ActiveObj(new LogicNormalShop());
			}
		};
	}

	protected override bool GetPop()
	{
		return true;
	}
}
