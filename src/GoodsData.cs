using System;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// A good of a market: what is sold, in which currency, at what unit price, and how many times it
/// can still be bought.
/// </summary>
public class GoodsData
{
	public enum GoodsType
	{
		Gold = 1,
		Gem = 2,
		Arena,
		Dungon,
		DungeonEvent,
		Collection
	}

	public int id;
	public int position;
	public GoodsType goodsType;
	public int price;
	public int purchaseTimes;
	public BaseTxtItemData goods;
	public BaseTxtItemData giftGoods;
	public IapGoodsData supplyGoods;
	public bool isPayOnly;
	public int gemFree;
	public int gemPay;
	public int dailyFirstDiscountPrice;
	public int limitedTimeDailyFirstDiscountPrice = -1;
	public DateTime limitedDFDStartTime;
	public DateTime limitedDFDEndTime;

	/// <summary>
	/// An item market slot: its itemmarket row gives the item and the currency (1 gold, 2 gems);
	/// the unit price is the item's price times the count in the slot.
	/// </summary>
	public GoodsData(PShop shop, int count)
	{
		TXTitemmarket row = ItemMarketReader.GetInstance().GetTable(shop.shopId);
		id = shop.id;
		position = shop.id;
		goodsType = (GoodsType)row.currency_type;
		goods = BaseTxtItemData.Create(row.item_id, count);
		price = ItemReader.GetInstance().GetTable(row.item_id).price * count;
		purchaseTimes = shop.surplusNum;
	}

	public string priceIconSpriteName
	{
		get { return goodsType == GoodsType.Gem ? "icon_gem" : "icon_gold"; }
	}
}
