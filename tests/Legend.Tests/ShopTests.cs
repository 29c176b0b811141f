/*
 * Drives the shop screens end to end against the test game server in m_Game. Each fact logs in a
 * player with a chosen level, gold and gems, opens a shop UI through LegendRoot, clicks through it
 * with Host, and checks both the texts shown and the client's GameData. The constructor connects
 * and waits for the server to create the player under UID. Login then edits that server-side
 * PPlayer before requesting player data, so the client loads the edited values. Server behaviour
 * is tuned through static ShopHandlers members such as MarketRefreshSeconds and Paid, so a fact
 * that changes a setting restores it in finally.
 */
using System;
using GameServer;
using com.tellaren.legend.net.protocol;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;
using Xunit;

[Collection("Network")]
public class ShopTests : TestGame
{
	/// <summary>
	/// Every fact in this class uses the same uid, and the Network collection keeps these facts
	/// from running in parallel with others that share the server.
	/// </summary>
	private const string UID = "shop-1";

	public ShopTests()
	{
		StartGame(false);
		ConstantData.UID = UID;
		NetworkManager.GetHandler().StartToConnect();
		// Waits up to 5 seconds of host time for the server to register the player, since Login
		// reads it back by uid.
		Assert.True(Host.RunUntil(() => m_Game.GetPlayer(UID) != null, 5f));
	}

	/// <summary>
	/// Gives the server's player these riches and the full energy of its level, then loads the player as the game does.
	/// </summary>
	private PPlayer Login(int lv, int gold, int gems)
	{
		PPlayer player = m_Game.GetPlayer(UID);
		player.lv = lv;
		player.goldCoin = gold;
		player.gameCoin = gems;
		player.playerFight.energy = g.formula.GFormula.runIntFormula(ConstantData.Frm_Energy, lv);
		// This request makes the client load the changed server player. The server object is
		// returned so a fact can later pass it to Paid.
		NetworkManager.GetHandler().SendRequest(new GetPlayerDataRequest());
		Assert.True(Host.RunUntil(() => GameData.GetInstance().Player != null, 5f));
		return player;
	}

	[Fact]
	public void StoreListShowsTheStoresInsideTheirDatesAndOpensOnlyThoseOfThePlayersLevel()
	{
		Login(5, 0, 0);
		// At level 5 the first store is listed by name and the second shows its level 10 unlock,
		// while a store outside its dates is not listed at all.
		LegendRoot.GetInstance().PopShopList();
		Host.Step();
		Assert.True(Shows("UIStoreList/itemParent/templateObj(Clone)/m_TxtName \"道具商店\""), Host.ListUI());
		Assert.True(Shows("UIStoreList/itemParent/templateObj(Clone)[1]/m_TxtUnlockLevel \"Lv.10\""), Host.ListUI());
		Assert.False(Shows("活动商店"));

		// Clicking the locked store opens nothing, and clicking the open one loads UIShop.
		Host.Click("UIStoreList/itemParent/templateObj(Clone)[1]");
		Host.Step();
		Assert.Null(UIRootScript.SearchUI("UIShop"));
		Host.Click("UIStoreList/itemParent/templateObj(Clone)");
		WaitFor("UIShop/m_Layout/Item2/Name");
		Assert.True(Shows("UIShop/m_TxtTitleBg \"道具商店\""), Host.ListUI());
	}

	private ShopData OpenMarket(int gold, int gems)
	{
		Login(5, gold, gems);
		LegendRoot.GetInstance().ActiveObj(new LogicNormalShop());
		WaitFor("UIShop/m_Layout/Item2/Name");
		return GameData.GetInstance().GetNormalShopData();
	}

	/// <summary>
	/// Returns the index of the goods with this currency and item id, or -1 if there is none. The
	/// index matches the Item child name in the layout, which is why clicks build "Item" + slot.
	/// </summary>
	private static int Slot(ShopData shop, GoodsData.GoodsType currency, int itemId)
	{
		return shop.goodsList.FindIndex(g => g.goodsType == currency && g.goods.itemid == itemId);
	}

	[Fact]
	public void MarketRenewsWhenItsTimeIsUpSellsForGoldAndRefreshesForGems()
	{
		// A 1 second refresh lets the market renew inside the wait. finally restores three hours
		// even when an assert fails, because the static value would otherwise carry into later
		// facts.
		ShopHandlers.MarketRefreshSeconds = 1;
		ShopData shop;
		try
		{
			shop = OpenMarket(5000, 30);
			Assert.True(Host.RunUntil(() => GameData.GetInstance().GetNormalShopData().goodsList != shop.goodsList, 300f));
			ShopHandlers.MarketRefreshSeconds = 3 * 3600;
			shop = GameData.GetInstance().GetNormalShopData();
			Assert.True(Host.RunUntil(() => GameData.GetInstance().GetNormalShopData().goodsList != shop.goodsList, 300f));
		}
		finally
		{
			ShopHandlers.MarketRefreshSeconds = 3 * 3600;
		}
		// After a renewal on the three-hour period, the countdown reads 03:00:00 or just under it.
		Assert.True(Host.RunUntil(() => Shows("UIShop/m_TxtCountdown \"02:59:5") || Shows("UIShop/m_TxtCountdown \"03:00:00"), 5f), Host.ListUI());

		shop = GameData.GetInstance().GetNormalShopData();
		int slot = Slot(shop, GoodsData.GoodsType.Gold, 1001);
		// Item 1001 sold for gold costs 1000, so 5000 gold drops to 4000 and one 1001 is owned.
		// The slot's purchaseTimes is still 0 afterwards.
		Assert.Equal(1000, shop.goodsList[slot].price);
		Host.Click("UIShop/m_Layout/Item" + slot);
		Assert.True(Host.RunUntil(() => GameData.GetInstance().money == 4000, 5f));
		WaitFor("UIShop/m_ResFuncScript/m_TxtRes \"4000\"");
		Assert.Equal(1, GameData.GetInstance().GetItemNum(1001, GameData.GetInstance().Player.items));
		Assert.Equal(0, GameData.GetInstance().GetNormalShopData().goodsList[slot].purchaseTimes);

		// A refresh costs 20 gems, taking 30 down to 10. A second refresh at 10 gems is refused
		// and leaves the 10 untouched.
		Assert.True(Shows("UIShop/m_TxtRefreshPrice \"20\""), Host.ListUI());
		Host.Click("UIShop/m_BtnRefresh");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().gem == 10, 5f));
		Assert.True(GameData.GetInstance().GetNormalShopData().goodsList.TrueForAll(g => g.purchaseTimes == 1));
		Host.Click("UIShop/m_BtnRefresh");
		WaitFor("UIDialog/Message \"钻石不足\"");
		Assert.Equal(10, GameData.GetInstance().gem);
	}

	[Fact]
	public void MarketRefusesGoodsThePlayerCannotPay()
	{
		// 999 gold is one under the 1000 price of item 1001, and the gem goods 16001 is also
		// refused at 499. Neither click changes money, gems or items.
		ShopData shop = OpenMarket(999, 499);
		Host.Click("UIShop/m_Layout/Item" + Slot(shop, GoodsData.GoodsType.Gold, 1001));
		WaitFor("UIDialog/Message \"金币不足\"");
		Host.Click("UIDialog/PositiveBtn");
		Host.Click("UIShop/m_Layout/Item" + Slot(shop, GoodsData.GoodsType.Gem, 16001));
		WaitFor("UIDialog/Message \"钻石不足\"");
		Assert.Equal(999, GameData.GetInstance().money);
		Assert.Equal(499, GameData.GetInstance().gem);
		Assert.Equal(0, GameData.GetInstance().GetItemNum(1001, GameData.GetInstance().Player.items));
	}

	/// <summary>
	/// Clicks a goods entry, waits for the purchase confirmation, and accepts it.
	/// </summary>
	private static void BuyConfirmed(string item)
	{
		Host.Click(item);
		WaitFor("UIDialog/Message \"确定购买吗？\"");
		Host.Click("UIDialog/PositiveBtn");
	}

	[Fact]
	public void PremiumShopChangesGemsIntoGoldEnergySlotsAndArenaBattles()
	{
		Login(5, 0, 1000);
		LegendRoot.GetInstance().PopShopList();
		Host.Step();
		Host.Click("UIStoreList/iapBtn");
		Host.Step();
		Assert.True(Shows("UIIap/m_TglGold [toggle on]"), Host.ListUI());
		Assert.True(Shows("UIIap/m_Layout/Item1/Name \"一箱金币\""), Host.ListUI());
		BuyConfirmed("UIIap/m_Layout/Item1");
		// The gold box turns 100 gems (1000 to 900) into 12000 gold, starting from 0.
		Assert.True(Host.RunUntil(() => GameData.GetInstance().money == 12000, 5f));
		Assert.Equal(900, GameData.GetInstance().gem);

		Host.Click("UIIap/m_TglFunction");
		Host.Step();
		Assert.True(Shows("UIIap/m_TglGold [toggle off]"), Host.ListUI());
		Assert.True(Shows("UIIap/m_Layout/Item3/Name \"竞技场次数\""), Host.ListUI());
		// The gem checks span two buys: Item0, which adds energy up to 115, and Item1 together
		// take 150 of the 900. Item2 then costs 100 and Item3 costs 50.
		BuyConfirmed("UIIap/m_Layout/Item0");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().playerEnergy == 115, 5f));
		BuyConfirmed("UIIap/m_Layout/Item1");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().gem == 750, 5f));
		BuyConfirmed("UIIap/m_Layout/Item2");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().gem == 650, 5f));
		BuyConfirmed("UIIap/m_Layout/Item3");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().gem == 600, 5f));

		LegendRoot.GetInstance().PopPurchaseEnergy();
		WaitFor("UIDialog/Message \"花费50钻石购买60体力？\"");
		Host.Click("UIDialog/PositiveBtn");
		// The energy dialog adds 60 to 115, giving 175, and costs 50 gems, taking 600 down to 550.
		Assert.True(Host.RunUntil(() => GameData.GetInstance().playerEnergy == 175, 5f));
		Assert.Equal(550, GameData.GetInstance().gem);

		// Grid counts are read before Clear and compared after LoadPlayer, so they must come back
		// unchanged when the player is loaded again.
		int characterGrids = GameData.GetInstance().characterGrids;
		int itemGrids = GameData.GetInstance().itemGrids;
		Assert.True(characterGrids > 0 && itemGrids > 0);
		GameData.GetInstance().Clear();
		LoadPlayer();
		Assert.Equal(characterGrids, GameData.GetInstance().characterGrids);
		Assert.Equal(itemGrids, GameData.GetInstance().itemGrids);
	}

	[Fact]
	public void QuantityPickerSetsCountAndPriceBySliderAndButtonsAndBuysThatMany()
	{
		Login(5, 0, 1200);
		// A slot for shop 3 with 10 left. The callback records the quantity passed on a buy.
		PShop slot = new PShop();
		slot.id = 1;
		slot.shopId = 3;
		slot.surplusNum = 10;
		int bought = 0;
		LegendRoot.GetInstance().ActiveObj(new LogicBuyMultipleGoods(new GoodsData(slot, 1), (num, goods) => bought = num));
		Host.Step();
		Assert.True(Shows("UIBuyMultipleGoods/maxBuyNumText \"10\""), Host.ListUI());
		Assert.True(Shows("UIBuyMultipleGoods/itemIcon/Name \"觉醒石\""), Host.ListUI());

		// Two adds from the starting 1 give 3. The cost is asserted as 300 for 3 and 3800 for 10,
		// so it does not grow as a flat 100 per item.
		Host.Click("UIBuyMultipleGoods/addBtn");
		Host.Click("UIBuyMultipleGoods/addBtn");
		Host.Step();
		Assert.True(Shows("UIBuyMultipleGoods/buyNumText \"购买3个\""), Host.ListUI());
		Assert.True(Shows("freeCoinNumText \"1200\""), Host.ListUI());
		Assert.True(Shows("costCoinNumText \"300\""), Host.ListUI());

		Host.Slide("UIBuyMultipleGoods/numSlider", 1f);
		Host.Step();
		Assert.True(Shows("UIBuyMultipleGoods/buyNumText \"购买10个\""), Host.ListUI());
		Assert.True(Shows("costCoinNumText \"3800\""), Host.ListUI());
		// One reduce from 10 leaves 9, which the buy button passes to the callback before the
		// picker closes.
		Host.Click("UIBuyMultipleGoods/reduceBtn");
		Host.Click("UIBuyMultipleGoods/buyBtn");
		Host.Step();
		Assert.Equal(9, bought);
		Assert.Null(Host.FindByPath("UIBuyMultipleGoods"));
	}

	/// <summary>
	/// The billing stand-in answers the purchase (not paid) on a later frame: the spinner goes and the result dialog says so.
	/// </summary>
	private static void AnsweredUnpaid()
	{
		Assert.NotNull(UIRootScript.SearchUI("UILoading"));
		Assert.True(Host.RunUntil(() => UIRootScript.SearchUI("UILoading") == null, 5f), Host.ListUI());
		WaitFor("UIDialog/Message \"购买失败\"");
		Host.Click("UIDialog/PositiveBtn");
		Host.Step();
	}

	[Fact]
	public void RealMoneyBuysInEveryShopAnswerUnpaidAndGrantNothingTillTheServerPushesAPaidOne()
	{
		// Each real-money entry point must end in the failure dialog without granting anything.
		// Only the server's later Paid call credits the player.
		PPlayer player = Login(5, 0, 100);
		LegendRoot.GetInstance().ActiveObj(new LogicIapShop(IapGoodsData.PurchaseType.IAP));
		Host.Step();
		Assert.True(Shows("UIIap/m_Layout/Item1/Name \"月卡\""), Host.ListUI());
		Host.Click("UIIap/m_Layout/Item0");
		AnsweredUnpaid();
		Host.Click("UIIap/m_BtnEsc");

		LegendRoot.GetInstance().PopIAPShop();
		WaitFor("UIIAPList/itemParent/templateObj(Clone)/m_TxtPrice \"￥6\"");
		Host.Click("UIIAPList/itemParent/templateObj(Clone)");
		Host.Step();
		// The 90 gems on offer are shown split into 60 paid and 30 free, next to the 100 already
		// owned.
		Assert.True(Shows("UIBuyGemConfirm/numText \"90\""), Host.ListUI());
		Assert.True(Shows("UIBuyGemConfirm/haveNumText \"100\""), Host.ListUI());
		Assert.True(Shows("UIBuyGemConfirm/gemPayText \"60\""), Host.ListUI());
		Assert.True(Shows("UIBuyGemConfirm/gemFreeText \"30\""), Host.ListUI());
		Host.Click("UIBuyGemConfirm/buyBtn");
		AnsweredUnpaid();
		Host.Click("UIIAPList/escBtn");

		LegendRoot.GetInstance().ActiveObj(new LogicUIIapGiftPack());
		WaitFor("UIIAPGiftPack/iapBtnText \"￥18  剩余(3/3)\"");
		Host.Click("UIIAPGiftPack/iapBtn");
		AnsweredUnpaid();
		Host.Click("UIIAPGiftPack/escBtn");

		// CheckRefresh requests the special offer, and the shop is opened only once the item has
		// arrived in GameData.
		LogicSpecialShop.CheckRefresh();
		Assert.True(Host.RunUntil(() => GameData.GetInstance().GetSpecialShopItem() != null, 5f));
		LegendRoot.GetInstance().ActiveObj(new LogicSpecialShop());
		Host.Step();
		Assert.True(Shows("UISpecialShop/m_ItemDesc \"超值特惠\""), Host.ListUI());
		Assert.True(Shows("UISpecialShop/m_Layout/Item0/Count \"x5\""), Host.ListUI());
		// The current price of 3.25 is half the previous 6.50.
		Assert.True(Shows("UISpecialShop/m_TxtPrevPrice \"￥6.50\"") && Shows("UISpecialShop/m_TxtCurPrice \"￥3.25\""), Host.ListUI());
		Host.Click("UISpecialShop/m_BtnPurhcase");
		AnsweredUnpaid();

		// An extra second of host time shows that nothing arrives late: gems stay 100 and no items
		// or dialog appear.
		Host.Run(1f);
		Assert.Equal(100, GameData.GetInstance().gem);
		Assert.Empty(GameData.GetInstance().Player.items);
		Assert.False(Shows("UIDialog"));

		LegendRoot.GetInstance().GotoCity();
		// Going to the city and waiting for its HUD makes the gift pack button reachable by its
		// full UIRoot path.
		Assert.True(RunUntil(() => Shows("HUDCityFunction/m_BtnCharacter")), Host.ListUI());
		Host.Step();
		Assert.True(RunUntil(() => Shows("HUDCityFunction/m_IAPGiftPackBtn [button]"), 5f), Host.ListUI());
		Host.Click("UIRoot/HUDCityStateBar/m_ContentRoot/HUDCityFunction/m_IAPGiftPackBtn");
		WaitFor("UIIAPGiftPack/iapBtnText \"￥18  剩余(3/3)\"");

		// The successful billing callback alone grants nothing. The server's Paid for gift_1 adds
		// 100 gems (100 to 200) and uses one of the three buys. Paid for gem_60 then raises paid
		// gems to 60.
		TellarenIap.FrIapUtils.GetInstance().PurchaseCallback(new TellarenIap.FrPurchaseResult { Status = TellarenIap.FrIapStatus.PURCHASE_SUCCESS });
		ShopHandlers.Paid(m_Game, player, "gift_1");
		WaitFor("UIDialog/Message \"购买成功\"");
		WaitFor("UIIAPGiftPack/iapBtnText \"￥18  剩余(2/3)\"");
		Assert.Equal(200, GameData.GetInstance().gem);
		ShopHandlers.Paid(m_Game, player, "gem_60");
		Assert.True(Host.RunUntil(() => GameData.GetInstance().gempay == 60, 5f));
	}

	[Fact]
	public void GachaAlertSpendsFreeGemsFirst()
	{
		Login(5, 0, 30);
		// 30 free plus 70 paid shows 100 in all. The 50 price takes all 30 free gems first and
		// then 20 paid, leaving 0 free and 50 paid.
		GameData.GetInstance().gempay = 70;
		GachaPlayData data = new GachaPlayData();
		data.playType = GachaPlayData.PlayType.Play10;
		data.price = 50;
		UIRootPlayerScript.PlayOpenUI("UI/Gacha/UIGachaPlayAlert").GetComponent<UIGachaPlayAlert>().Set(data);
		Host.Step();
		Assert.True(Shows("m_ViewTips \"花费50钻石抽10次\""), Host.ListUI());
		Assert.True(Shows("m_TotalGem \"100\""), Host.ListUI());
		Assert.True(Shows("m_TotalGemAfter \"50\""), Host.ListUI());
		Assert.True(Shows("m_FreeGemAfter \"0\""), Host.ListUI());
		Assert.True(Shows("m_PayGemAfter \"50\""), Host.ListUI());
	}

	[Fact]
	public void TopUpAndPaymentChooserRunWhenOpened()
	{
		Login(5, 0, 0);
		// Opens top-up with 600 prefilled. The 3000 button replaces the input, and escape closes
		// the window.
		LegendRoot.GetInstance().PopChongZhi(600);
		Host.Step();
		Assert.True(Shows("UIChongZhi/inputField [input \"600\"]"), Host.ListUI());
		Assert.True(Shows("UIChongZhi/currentPointText \"--\""), Host.ListUI());
		Host.Click("UIChongZhi/btn3000");
		Assert.True(Shows("UIChongZhi/inputField [input \"3000\"]"), Host.ListUI());
		Host.Click("UIChongZhi/escBtn");
		Host.Step();
		Assert.False(Shows("UIChongZhi"));

		LegendRoot.GetInstance().ActiveObj(new LogicPayChoiceList { id = "gem_60" });
		Host.Step();
		// Picking a payment way closes the list within a second and adds no gems.
		Host.Click("UIPayChoiceList/m_BtnZFB");
		Host.Run(1f);
		Assert.False(Shows("UIPayChoiceList"));
		Assert.Equal(0, GameData.GetInstance().gem);
	}
}
