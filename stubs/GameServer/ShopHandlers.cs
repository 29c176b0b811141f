// Stand-in for the game's servers: the shops: the item market, gold exchange, energy, slots, arena
// battles and the in-app purchase lists, from the player's state and the tables.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using com.tellaren.legend.net.protocol;
using g.formula;
using legend.battle.logic;
using static g.txt.TXTFactory;

namespace GameServer
{
	/// <summary>
	/// Gems are the free ones (gameCoin) and the paid ones (kept here), spent free first. Every reply
	/// carries the player's changed fields and the paid gems; market replies add the slots, their
	/// counts and the next free refresh (seconds since 1970).
	/// </summary>
	public class ShopHandlers : IRequestHandlers
	{
		public const int ERROR_NO_GOLD = 101;
		public const int ERROR_NO_GEM = 102;
		public const int ERROR_SOLD_OUT = 103;
		public const int ERROR_LIMIT = 104;
		public const short BUY_IAP = 2001;
		private const int MARKET_SLOTS = 6;
		private const int MONTH_CARD_DAYS = 30;

		/// <summary>
		/// How long the item market lasts before it renews itself.
		/// </summary>
		public static int MarketRefreshSeconds = 3 * 3600;

		private class ShopState
		{
			public int gemPay;
			public List<PShop> market;
			public List<int> counts;
			public long refreshStamp;
			public int energyBuys;
			public int arenaBuys;
			public int characterGrids;
			public int itemGrids;
			public bool specialBought;
		}

		private static readonly ConditionalWeakTable<PPlayer, ShopState> s_States = new ConditionalWeakTable<PPlayer, ShopState>();
		private static readonly Random s_Random = new Random();

		public void Register(GameSocketServer server)
		{
			GameApp.GetInstance().InitConfig();
			server.Register(1059, (player, values) => Market(player, new PPlayer()));
			server.Register(1060, (player, values) => RefreshMarket(player));
			server.Register(1061, (player, values) => BuyMarket(player, (int)values[0]));
			server.Register(1091, (player, values) => GoldExchange(player, (int)values[0]));
			server.Register(1016, (player, values) => BuyEnergy(player));
			server.Register(1019, (player, values) => BuyGrids(player, (int)values[0], true));
			server.Register(1020, (player, values) => BuyGrids(player, (int)values[0], false));
			server.Register(1062, (player, values) => BuyArenaTimes(player));
			server.Register(1140, (player, values) => Reply(player, ChargeInfo(player)));
			server.Register(1092, (player, values) => SpecialOffer(player));
		}

		/// <summary>
		/// What the billing backend does once a store has been paid: grants the pack of that iap id, with
		/// the extra gems of its running event, and tells the player (push 2001). Nothing in the game calls it; a test stands for the backend.
		/// </summary>
		public static void Paid(GameSocketServer server, PPlayer player, string iapid)
		{
			TXTiap table = IapReader.GetInstance().GetTable(iapid);
			ShopState state = State(player);
			PPlayer changes = ChargeInfo(player);
			TXTiap_event running = IapGoodsData.FindEvent(table, player.chargeEventInfo);
			int extraGem = 0;
			int extraGemPay = 0;
			if (running != null)
			{
				extraGem = running.extra_gem;
				extraGemPay = running.extra_gem_pay;
				int used;
				player.chargeEventInfo.TryGetValue(running.event_id, out used);
				player.chargeEventInfo[running.event_id] = used + 1;
			}
			player.gameCoin += table.gem + extraGem;
			changes.gameCoin = player.gameCoin;
			state.gemPay += table.gem_pay + extraGemPay;
			foreach (PIdNum goods in Goods(table))
			{
				AddItem(player, changes, goods.id, goods.num);
			}
			int bought;
			player.chargeEventInfo.TryGetValue(table.id, out bought);
			player.chargeEventInfo[table.id] = table.type == (int)IapGoodsData.IapType.MonthCard ? (int)Now() + MONTH_CARD_DAYS * 86400 : bought + 1;
			changes.chargeEventInfo = new Dictionary<int, int>(player.chargeEventInfo);
			if (table.type == 3)
			{
				state.specialBought = true;
			}
			server.Push(BUY_IAP, Reply(player, changes));
		}

		private static List<PIdNum> Goods(TXTiap table)
		{
			int[,] items = { { table.item_id_1, table.item_num_1 }, { table.item_id_2, table.item_num_2 }, { table.item_id_3, table.item_num_3 },
				{ table.item_id_4, table.item_num_4 }, { table.item_id_5, table.item_num_5 }, { table.item_id_6, table.item_num_6 } };
			List<PIdNum> list = new List<PIdNum>();
			for (int i = 0; i < 6; i++)
			{
				if (items[i, 0] > 0)
				{
					PIdNum goods = new PIdNum();
					goods.id = items[i, 0];
					goods.num = items[i, 1];
					list.Add(goods);
				}
			}
			return list;
		}

		private static ShopState State(PPlayer player)
		{
			return s_States.GetValue(player, p => new ShopState());
		}

		private static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		private static object[] Reply(PPlayer player, PPlayer changes, params object[] more)
		{
			List<object> values = new List<object> { 0, changes, State(player).gemPay };
			values.AddRange(more);
			return values.ToArray();
		}

		private static PPlayer ChargeInfo(PPlayer player)
		{
			if (player.chargeEventInfo == null)
			{
				player.chargeEventInfo = new Dictionary<int, int>();
			}
			PPlayer changes = new PPlayer();
			changes.chargeEventInfo = new Dictionary<int, int>(player.chargeEventInfo);
			return changes;
		}

		/// <summary>
		/// Free gems first; false (and nothing spent) when the player has too few.
		/// </summary>
		internal static bool SpendGems(PPlayer player, PPlayer changes, int price)
		{
			ShopState state = State(player);
			if (player.gameCoin + state.gemPay < price)
			{
				return false;
			}
			int free = Math.Min(player.gameCoin, price);
			player.gameCoin -= free;
			state.gemPay -= price - free;
			changes.gameCoin = player.gameCoin;
			return true;
		}

		private static void AddItem(PPlayer player, PPlayer changes, int itemId, int num)
		{
			if (changes.items == null)
			{
				changes.items = new List<PItem>();
			}
			ItemHandlers.Give(player, itemId, num, changes.items);
		}

		private static void RollMarket(ShopState state)
		{
			List<TXTitemmarket> rows = new List<TXTitemmarket>(ItemMarketReader.GetInstance().GetTables());
			state.market = new List<PShop>();
			state.counts = new List<int>();
			while (state.market.Count < MARKET_SLOTS && rows.Count > 0)
			{
				TXTitemmarket row = rows[s_Random.Next(rows.Count)];
				rows.Remove(row);
				PShop shop = new PShop();
				shop.id = state.market.Count + 1;
				shop.shopId = row.id;
				shop.surplusNum = 1;
				state.market.Add(shop);
				state.counts.Add(s_Random.Next(row.item_num_min, row.item_num_max + 1));
			}
		}

		/// <summary>
		/// The market renews itself once its time is up.
		/// </summary>
		private static object[] Market(PPlayer player, PPlayer changes)
		{
			ShopState state = State(player);
			if (state.market == null || Now() >= state.refreshStamp)
			{
				RollMarket(state);
				state.refreshStamp = Now() + MarketRefreshSeconds;
			}
			return Reply(player, changes, state.market, state.counts, state.refreshStamp);
		}

		private static object[] RefreshMarket(PPlayer player)
		{
			PPlayer changes = new PPlayer();
			if (!SpendGems(player, changes, GFormula.runIntFormula(ConstantData.Frm_Item_Market_Refresh_Price)))
			{
				return new object[] { ERROR_NO_GEM };
			}
			RollMarket(State(player));
			return Market(player, changes);
		}

		private static object[] BuyMarket(PPlayer player, int slot)
		{
			ShopState state = State(player);
			int index = state.market == null ? -1 : state.market.FindIndex(s => s.id == slot);
			if (index < 0 || state.market[index].surplusNum <= 0)
			{
				return new object[] { ERROR_SOLD_OUT };
			}
			PShop shop = state.market[index];
			TXTitemmarket row = ItemMarketReader.GetInstance().GetTable(shop.shopId);
			int price = ItemReader.GetInstance().GetTable(row.item_id).price * state.counts[index];
			PPlayer changes = new PPlayer();
			if (row.currency_type == (int)GoodsData.GoodsType.Gold)
			{
				if (player.goldCoin < price)
				{
					return new object[] { ERROR_NO_GOLD };
				}
				player.goldCoin -= price;
				changes.goldCoin = player.goldCoin;
			}
			else if (!SpendGems(player, changes, price))
			{
				return new object[] { ERROR_NO_GEM };
			}
			shop.surplusNum--;
			AddItem(player, changes, row.item_id, state.counts[index]);
			return Market(player, changes);
		}

		private static object[] GoldExchange(PPlayer player, int id)
		{
			TXTgold_finger table = GoldFingerReader.GetInstance().GetTable(id);
			PPlayer changes = new PPlayer();
			if (!SpendGems(player, changes, table.gem))
			{
				return new object[] { ERROR_NO_GEM };
			}
			player.goldCoin += table.gold + table.extra_gold;
			changes.goldCoin = player.goldCoin;
			return Reply(player, changes);
		}

		private static object[] BuyEnergy(PPlayer player)
		{
			ShopState state = State(player);
			if (state.energyBuys >= GFormula.runIntFormula(ConstantData.Frm_Max_Buy_Energy))
			{
				return new object[] { ERROR_LIMIT };
			}
			PPlayer changes = new PPlayer();
			if (!SpendGems(player, changes, GFormula.runIntFormula(ConstantData.Frm_PriceBuyEnergy)))
			{
				return new object[] { ERROR_NO_GEM };
			}
			state.energyBuys++;
			if (player.playerFight == null)
			{
				player.playerFight = new PPlayerFight();
				player.playerFight.energy = GFormula.runIntFormula(ConstantData.Frm_Energy, player.lv);
			}
			player.playerFight.energy += GFormula.runIntFormula(ConstantData.Frm_Energy_Repoint);
			changes.playerFight = new PPlayerFight();
			changes.playerFight.energy = player.playerFight.energy;
			return Reply(player, changes);
		}

		/// <summary>
		/// Slots come hero_add (item_add) at a time for hero_price (item_price) gems each.
		/// </summary>
		private static object[] BuyGrids(PPlayer player, int count, bool character)
		{
			PPlayer changes = new PPlayer();
			if (!SpendGems(player, changes, GFormula.runIntFormula(character ? ConstantData.Frm_Hero_Price : ConstantData.Frm_Item_Price) * count))
			{
				return new object[] { ERROR_NO_GEM };
			}
			ShopState state = State(player);
			int grids = count * GFormula.runIntFormula(character ? ConstantData.Frm_Hero_Add : ConstantData.Frm_Item_Add);
			if (character)
			{
				state.characterGrids += grids;
			}
			else
			{
				state.itemGrids += grids;
			}
			return Reply(player, changes, Grids(player, character));
		}

		/// <summary>
		/// The character (else item) slots the player has bought in all.
		/// </summary>
		public static int Grids(PPlayer player, bool character)
		{
			return character ? State(player).characterGrids : State(player).itemGrids;
		}

		private static object[] BuyArenaTimes(PPlayer player)
		{
			ShopState state = State(player);
			if (state.arenaBuys >= GFormula.runIntFormula(ConstantData.Frm_ArenaMaxBuyTimes))
			{
				return new object[] { ERROR_LIMIT };
			}
			PPlayer changes = new PPlayer();
			if (!SpendGems(player, changes, GFormula.runIntFormula(ConstantData.Frm_ArenaBuyPrice)))
			{
				return new object[] { ERROR_NO_GEM };
			}
			state.arenaBuys++;
			return Reply(player, changes, state.arenaBuys * GFormula.runIntFormula(ConstantData.Frm_ArenaBuyNum));
		}

		/// <summary>
		/// The special offer: the first iap row of type 3 with its goods, for limit_package_refresh_time hours.
		/// </summary>
		private static object[] SpecialOffer(PPlayer player)
		{
			Dictionary<int, TXTiap>.ValueCollection.Enumerator iaps = IapReader.GetInstance().GetEnumerator();
			while (iaps.MoveNext())
			{
				TXTiap table = iaps.Current;
				if (table.type == 3)
				{
					PLimitPackage package = new PLimitPackage();
					package.iapID = table.id;
					package.goods = Goods(table);
					package.bought = State(player).specialBought;
					long end = Now() + GFormula.runIntFormula(ConstantData.Frm_Limit_Package_Refresh_Time) * 3600L;
					return new object[] { 0, package, end };
				}
			}
			return new object[] { ERROR_SOLD_OUT };
		}
	}
}
