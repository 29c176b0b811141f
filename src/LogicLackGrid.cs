using Libra.Unity.UI;

/// <summary>
/// The pop-up saying that the character or item slots have run out: it offers the slots the shop
/// sells, else closes.
/// </summary>
public class LogicLackGrid : LIBUnityUIObj<UILackGrid>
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
		string grid = LocalizationManager.GetInstance().GetString(m_GridType == GridType.Character ? "${LOC_SHOP_SUPPLY_1}" : "${LOC_SHOP_SUPPLY_2}");
		UIScript.message = LocalizationManager.GetInstance().GetString("${UI_LACK_GRID}", grid);
		UIScript.onTapEsc = Finish;
		UIScript.onTapPurchase = () =>
		{
			Finish();
			LegendRoot.GetInstance().ActiveObj(new LogicIapShop(IapGoodsData.PurchaseType.Function));
		};
	}

	protected override bool GetPop()
	{
		return true;
	}
}
