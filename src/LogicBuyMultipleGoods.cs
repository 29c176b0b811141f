using Libra.Unity.UI;

/// <summary>
/// The quantity picker for a good: buying hands the count to onBuy and closes.
/// </summary>
public class LogicBuyMultipleGoods : LIBUnityUIObj<UIBuyMultipleGoods>
{
	private GoodsData m_GoodsData;
	private UIBuyMultipleGoods.TestFunc m_OnBuy;

	public LogicBuyMultipleGoods(GoodsData goodsData, UIBuyMultipleGoods.TestFunc onBuy)
	{
		m_GoodsData = goodsData;
		m_OnBuy = onBuy;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIBuyMultipleGoods", string.Empty);
		UIScript.SetData(m_GoodsData);
		UIScript.onEscBtn = Finish;
		UIScript.BuyGoodsEvent = (int num, GoodsData goodsData) =>
		{
			Finish();
			m_OnBuy(num, goodsData);
		};
	}

	protected override bool GetPop()
	{
		return true;
	}
}
