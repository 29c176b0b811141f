using Libra.Unity.UI;

/// <summary>
/// Confirms a gem pack and pays for it through the store.
/// </summary>
public class LogicBuyGemConfirm : LIBUnityUIObj<UIBuyGemConfirm>
{
	private IapGoodsData m_GoodsData;

	public LogicBuyGemConfirm(IapGoodsData goodsData)
	{
		m_GoodsData = goodsData;
	}

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Shop/UIBuyGemConfirm", string.Empty);
		UIScript.SetData(m_GoodsData);
		UIScript.onEscBtn = Finish;
		UIScript.onBuyBtn = () =>
		{
			Finish();
			LegendRoot.GetInstance().DoIap(m_GoodsData.iapid);
		};
	}

	protected override bool GetPop()
	{
		return true;
	}
}
