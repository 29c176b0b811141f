using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// A good of the premium shop: its name, price and, once bought out, the sold-out mark.
/// </summary>
public class LegendIapGoodsIcon : IconView
{
	public LegendIapGoodsIcon(IapGoodsData goodsData)
	{
		obj = goodsData;
	}

	public override void OnView()
	{
		IapGoodsData goodsData = (IapGoodsData)obj;
		comIcon.transform.Find("Name").GetComponent<Text>().text = goodsData.name;
		comIcon.transform.Find("Price").GetComponent<Text>().text = goodsData.priceTxt;
		comIcon.transform.Find("SoldOut").gameObject.SetActive(goodsData.soldout);
	}

	public static IconView Create(IapGoodsData goodsData)
	{
		return new LegendIapGoodsIcon(goodsData);
	}

	public static List<IconView> CreateViewList(List<IapGoodsData> goodsList)
	{
		return goodsList.ConvertAll(goods => (IconView)new LegendIapGoodsIcon(goods));
	}
}
