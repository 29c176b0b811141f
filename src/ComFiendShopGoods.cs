using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A cell of the fiend shop: the goods with their count and name, and their price in fiend
/// currency, red when the player has too little.
/// </summary>
public class ComFiendShopGoods : ComIcon
{
	[SerializeField] private ComIcon m_GoodsIcon;
	[SerializeField] private Text m_TxtName;
	[SerializeField] private Text m_TxtCost;

	public void Refresh(FiendShopGoodsData goodsData)
	{
		m_GoodsIcon.SetupIcon(LegendItemIcon.Create(goodsData.goods, false));
		m_GoodsIcon.AddSubView("Num", new LegendSubNumIcon(goodsData.goods.GetCount(), "FFFFFFFF"));
		m_TxtName.text = goodsData.goods.name;
		m_TxtCost.text = goodsData.cost.name + " " + goodsData.cost.GetCount();
		m_TxtCost.color = goodsData.isEnough ? Color.white : Color.red;
	}
}
