using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// A market good: the item and its count, the price, and how many times it can still be bought.
/// </summary>
public class LegendGoodsIcon : IconView
{
	public LegendGoodsIcon(GoodsData goodsData)
	{
		obj = goodsData;
	}

	public override void OnView()
	{
		GoodsData goodsData = (GoodsData)obj;
		comIcon.transform.Find("Name").GetComponent<Text>().text = goodsData.goods.name + " x" + goodsData.goods.GetCount();
		comIcon.transform.Find("Price").GetComponent<Text>().text = goodsData.price.ToString();
		PNGs.SetImage(comIcon.transform.Find("PriceIcon").GetComponent<Image>(), goodsData.priceIconSpriteName);
		comIcon.transform.Find("SoldOut").gameObject.SetActive(goodsData.purchaseTimes <= 0);
	}

	public static List<IconView> CreateViewList(List<GoodsData> goodsList)
	{
		return goodsList.ConvertAll(goods => (IconView)new LegendGoodsIcon(goods));
	}
}
