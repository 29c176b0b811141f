using System;
using System.Collections.Generic;
using g.formula;
using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// A good of the premium shop: a real-money pack of the iap table, a gold exchange of the
/// gold_finger table, or a function (energy, slots, arena times) bought with gems.
/// </summary>
public class IapGoodsData
{
	public enum PurchaseType
	{
		IAP,
		Gold,
		Function
	}

	public enum SupplyType
	{
		Ap,
		Character,
		Item,
		Arena,
		Infinity
	}

	/// <summary>
	/// The iap table's type column; gift packs (5) have their own screen.
	/// </summary>
	public enum IapType
	{
		Normal = 1,
		MonthCard = 2,
		GiftPack = 5
	}

	public class IapEvent
	{
		public int extraGem;
		public int extraGemPay;
	}

	public PurchaseType purchaseType;
	public SupplyType supplyType;
	public IapType iapType;
	public int id;
	public string iapid = string.Empty;
	public string name;
	public string desc;
	public string priceTxt;
	public string offPriceTxt;
	public string goodsExtraTxt;
	public int gem;
	public int gemPay;
	public IapEvent iapEvent;
	public bool soldout;
	public List<BaseTxtItemData> itemList = new List<BaseTxtItemData>();

	private Dictionary<int, int> m_ChargeEventInfo;

	/// <summary>
	/// chargeEventInfo holds, by iap id, how many times the pack was bought, or for a month card
	/// when it runs out (seconds since 1970); a pack with an amount is sold out once bought that often.
	/// By event id it holds how many times an iap_event's extra gems were given.
	/// </summary>
	public IapGoodsData(TXTiap table, Dictionary<int, int> chargeEventInfo)
	{
		purchaseType = PurchaseType.IAP;
		iapType = (IapType)table.type;
		id = table.id;
		iapid = table.iap_id_android;
		name = LocalizationManager.GetInstance().GetString(table.iapname);
		desc = table.iapdesc;
		gem = table.gem;
		gemPay = table.gem_pay;
		priceTxt = MoneyText(table.money);
		int off;
		int.TryParse(table.iapdesc.TrimEnd('%'), out off);
		offPriceTxt = MoneyText(table.money * (100 - off) / 100);
		goodsExtraTxt = table.iapdesc;
		int[,] items = { { table.item_id_1, table.item_num_1 }, { table.item_id_2, table.item_num_2 }, { table.item_id_3, table.item_num_3 },
			{ table.item_id_4, table.item_num_4 }, { table.item_id_5, table.item_num_5 }, { table.item_id_6, table.item_num_6 } };
		for (int i = 0; i < 6; i++)
		{
			if (items[i, 0] > 0)
			{
				itemList.Add(BaseTxtItemData.Create(items[i, 0], items[i, 1]));
			}
		}
		m_ChargeEventInfo = chargeEventInfo ?? new Dictionary<int, int>();
		int bought;
		m_ChargeEventInfo.TryGetValue(id, out bought);
		soldout = iapType != IapType.MonthCard && table.amount > 0 && bought >= table.amount;
		UpdateMoonCardExpired();
		TXTiap_event running = FindEvent(table, m_ChargeEventInfo);
		if (running != null)
		{
			iapEvent = new IapEvent();
			iapEvent.extraGem = running.extra_gem;
			iapEvent.extraGemPay = running.extra_gem_pay;
		}
	}

	/// <summary>
	/// The event of the pack running now (between event_start and event_end) that the player has not
	/// used event_times times yet; null if none.
	/// </summary>
	public static TXTiap_event FindEvent(TXTiap table, Dictionary<int, int> chargeEventInfo)
	{
		DateTime now = TimeUtil.GetNetworkTime();
		foreach (TXTiap_event row in IapEventReader.GetInstance().GetTables())
		{
			int used;
			chargeEventInfo.TryGetValue(row.event_id, out used);
			if (row.iap_id == table.id && used < row.event_times
				&& now >= StoreData.ParseTime(row.event_start, DateTime.MinValue) && now < StoreData.ParseTime(row.event_end, DateTime.MaxValue))
			{
				return row;
			}
		}
		return null;
	}

	public IapGoodsData(TXTgold_finger table)
	{
		purchaseType = PurchaseType.Gold;
		id = table.id;
		name = LocalizationManager.GetInstance().GetString(table.desc);
		priceTxt = table.gem.ToString();
		goodsExtraTxt = (table.gold + table.extra_gold).ToString();
	}

	/// <summary>
	/// Price formulas: price (energy), hero_price, item_price, arena_buy_price.
	/// </summary>
	public IapGoodsData(SupplyType type)
	{
		purchaseType = PurchaseType.Function;
		supplyType = type;
		id = (int)type;
		name = LocalizationManager.GetInstance().GetString("${LOC_SHOP_SUPPLY_" + (int)type + "}");
		string[] formulas = { ConstantData.Frm_PriceBuyEnergy, ConstantData.Frm_Hero_Price, ConstantData.Frm_Item_Price, ConstantData.Frm_ArenaBuyPrice };
		priceTxt = GFormula.runIntFormula(formulas[(int)type]).ToString();
	}

	/// <summary>
	/// Money is in hundredths: 600 is "￥6", 650 "￥6.50".
	/// </summary>
	public static string MoneyText(int money)
	{
		return money % 100 == 0 ? "￥" + money / 100 : "￥" + string.Format("{0:F2}", money / 100f);
	}

	/// <summary>
	/// A month card is sold out while it runs.
	/// </summary>
	public void UpdateMoonCardExpired()
	{
		if (iapType != IapType.MonthCard)
		{
			return;
		}
		int endStamp;
		m_ChargeEventInfo.TryGetValue(id, out endStamp);
		soldout = TimeUtil.CalTimeByStamp(endStamp) > TimeUtil.GetNetworkTime();
	}
}
