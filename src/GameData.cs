using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using legend.battle.logic;
using LitJson;
using static g.txt.TXTFactory;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	/// <summary>
	/// The remote config (image and link addresses, "showlog"), downloaded once at start; it outlives Clear.
	/// </summary>
	public JsonData GetImageUrlJason;

	/// <summary>
	/// Gems bought with money; the player's gameCoin are the free ones, spent first.
	/// </summary>
	public int gempay;

	/// <summary>
	/// The point-card balance; -1 while unknown.
	/// </summary>
	public int dianka = -1;

	public int friendshipPoint;

	public int collectionCoinNow;

	/// <summary>
	/// Set at the start and whenever the special offer runs out: the town then asks for the new one.
	/// </summary>
	public bool isHasSpecialShopRefresh = true;

	private List<GoodsData> m_ItemMarket;
	private DateTime m_ItemMarketRefreshTime = DateTime.MinValue;
	private PLimitPackage m_SpecialShopPackage;
	private DateTime m_SpecialShopEndTime = DateTime.MinValue;

	public static GameData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameData();
		}
		return s_Instance;
	}

	/// <summary>
	/// Forgets the player of the session that ends.
	/// </summary>
	public void Clear()
	{
		Player = null;
		gempay = 0;
		dianka = -1;
		isHasSpecialShopRefresh = true;
		m_ItemMarket = null;
		m_ItemMarketRefreshTime = DateTime.MinValue;
		m_SpecialShopPackage = null;
		m_SpecialShopEndTime = DateTime.MinValue;
	}

	public int playerLv
	{
		get { return Player.lv; }
	}

	public int money
	{
		get { return Player.goldCoin; }
	}

	public int gemfree
	{
		get { return Player.gameCoin; }
	}

	public int gem
	{
		get { return gemfree + gempay; }
	}

	public int playerEnergy
	{
		get { return EnergyManager.GetEnergy(); }
	}

	public int playerMaxEnergy
	{
		get { return EnergyManager.GetMaxEnergy(); }
	}

	public int awakenstone
	{
		get { return GetItemNum(16001, Player.items); }
	}

	public int dungeonscore
	{
		get { return Player.dungeonScore; }
	}

	public int arenascore
	{
		get { return Player.arenaScore; }
	}

	public int GetItemNum(int itemId, List<PItem> items)
	{
		int num = 0;
		if (items != null)
		{
			foreach (PItem item in items)
			{
				if (item.itemId == itemId)
				{
					num += item.num;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// The market as the server last sent it: slots, their counts and the time of its next free refresh
	/// (seconds since 1970).
	/// </summary>
	public void SetItemMarket(List<PShop> shops, List<int> counts, long refreshStamp)
	{
		m_ItemMarket = new List<GoodsData>();
		for (int i = 0; i < shops.Count; i++)
		{
			m_ItemMarket.Add(new GoodsData(shops[i], counts[i]));
		}
		m_ItemMarketRefreshTime = TimeUtil.CalTimeByStamp(refreshStamp);
	}

	/// <summary>
	/// Before the market came, its goods are null and its countdown is up, so the screen asks for it.
	/// </summary>
	public ShopData GetNormalShopData()
	{
		ShopData shopData = new ShopData();
		shopData.normalCoinType = ResourceType.Gold;
		shopData.refreshPrice = GFormula.runIntFormula(ConstantData.Frm_Item_Market_Refresh_Price);
		shopData.shopTitleText = LocalizationManager.GetInstance().GetString("${UI_STORE_1}");
		shopData.normalPriceIconSpriteName = "icon_gold";
		shopData.refreshPriceIconSpriteName = "icon_gem";
		shopData.bgIconSpriteName = "shop_bg";
		shopData.titleBgIconSpriteName = "shop_title_bg";
		shopData.bgShadowIconSpriteName = "shop_bg_shadow";
		shopData.shop3DBGPrefabPath = "Shop/ShopBG";
		shopData.goodsList = m_ItemMarket;
		shopData.countDownData = new CountDownData(m_ItemMarketRefreshTime);
		return shopData;
	}

	/// <summary>
	/// The gem packs (gift packs have their own screen), the gold exchanges and the functions.
	/// </summary>
	public List<IapGoodsData> GetIapGoodsList()
	{
		List<IapGoodsData> list = new List<IapGoodsData>();
		Dictionary<int, TXTiap>.ValueCollection.Enumerator iaps = IapReader.GetInstance().GetEnumerator();
		while (iaps.MoveNext())
		{
			if (iaps.Current.type != (int)IapGoodsData.IapType.GiftPack)
			{
				list.Add(new IapGoodsData(iaps.Current, Player.chargeEventInfo));
			}
		}
		foreach (TXTgold_finger goldFinger in GoldFingerReader.GetInstance().GetTables())
		{
			list.Add(new IapGoodsData(goldFinger));
		}
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Ap));
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Character));
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Item));
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Arena));
		return list;
	}

	/// <summary>
	/// The special offer lasts until endStamp (seconds since 1970); then the town asks for the next.
	/// </summary>
	public void SetSpecialShop(PLimitPackage package, long endStamp)
	{
		m_SpecialShopPackage = package;
		m_SpecialShopEndTime = TimeUtil.CalTimeByStamp(endStamp);
		TimeUtil.RegisterTimeTask(m_SpecialShopEndTime, () => isHasSpecialShopRefresh = true);
	}

	/// <summary>
	/// The special offer: its iap row with the package's goods; null before it came.
	/// </summary>
	public IapGoodsData GetSpecialShopItem()
	{
		if (m_SpecialShopPackage == null)
		{
			return null;
		}
		IapGoodsData goods = new IapGoodsData(IapReader.GetInstance().GetTable(m_SpecialShopPackage.iapID), Player.chargeEventInfo);
		goods.itemList = m_SpecialShopPackage.goods.ConvertAll(g => BaseTxtItemData.Create(g.id, g.num));
		goods.soldout = m_SpecialShopPackage.bought;
		return goods;
	}

	public CountDownData GetSpecialShopTimeLimit()
	{
		return new CountDownData(m_SpecialShopEndTime);
	}
}
