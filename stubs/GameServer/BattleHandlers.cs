// Stand-in for the game's servers: the companions, the formations, the level battles (started on the tables, settled by the battle engine) and the daily levels' attempts.
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using legend.battle.logic;
using static GameServer.GameSocketServer;

namespace GameServer
{
	/// <summary>
	/// A battle start spends the level's energy and answers [0, battle id, seed, enemy waves, the
	/// player's changed fields]; the orders sent at its end (1017) settle it by playing the same
	/// battle on the battle engine with the same seed and orders: a win gives the level's exp,
	/// gold and drops. The settlement is pushed (8: [0, the player after it, won]), then the
	/// player's changes (3). Refusals answer an error code alone.
	/// </summary>
	public class BattleHandlers : IRequestHandlers
	{
		public const short SAVE_FORMATION = 1011;
		public const short START_BATTLE = 1014;
		public const short GET_SIX_MAN = 1015;
		public const short SEND_ORDERS = 1017;
		public const short START_DAILY_LEVEL = 1031;
		public const short START_PROP_LEVEL = 1032;
		public const short START_ACTIVITY_LEVEL = 1033;
		public const short QUICK_CLEAR = 1083;
		public const short CHECK_BATTLE_VALID = 1084;
		public const short BUY_DAILY_LEVEL_TIMES = 1149;
		public const short BATTLE_RESULT = 8;
		public const short UPDATE_PLAYER = 3;

		private class Battle
		{
			public string id;
			public int type;
			public int levelId;
			public int difficulty;
			public long seed;
			public List<int> waves;
			public PCharacter[] attackers = new PCharacter[6];
			public Action<BattleRunner, bool, PPlayer> settle;
		}

		private class PlayerState
		{
			public Dictionary<int, List<int>> formations = new Dictionary<int, List<int>>();
			public List<PCharacter> sixMan = new List<PCharacter>();
			public Battle battle;
			public Dictionary<int, int> sweeps = new Dictionary<int, int>();
			public DateTime sweepDay;
		}

		private static readonly Dictionary<GameSocketServer, BattleHandlers> s_ByServer = new Dictionary<GameSocketServer, BattleHandlers>();

		private readonly Dictionary<PPlayer, PlayerState> m_States = new Dictionary<PPlayer, PlayerState>();
		private readonly Random m_Random = new Random();
		private GameSocketServer m_Server;

		public static BattleHandlers Of(GameSocketServer server)
		{
			lock (s_ByServer)
			{
				return s_ByServer[server];
			}
		}

		public void Register(GameSocketServer server)
		{
			GameApp.GetInstance().InitConfig();
			m_Server = server;
			lock (s_ByServer)
			{
				s_ByServer[server] = this;
			}
			server.onNewPlayer += NewPlayer;
			server.Register(GET_SIX_MAN, GetSixMan);
			server.Register(SAVE_FORMATION, SaveFormation);
			server.Register(START_BATTLE, (p, v) => Start(p, v, ConstantData.BT_PlotlineBattle));
			server.Register(START_DAILY_LEVEL, (p, v) => Start(p, v, ConstantData.BT_DailyBattle));
			server.Register(START_PROP_LEVEL, (p, v) => Start(p, v, ConstantData.BT_PropBattle));
			server.Register(START_ACTIVITY_LEVEL, (p, v) => Start(p, v, ConstantData.BT_ActivityBattle));
			server.Register(SEND_ORDERS, SendOrders);
			server.Register(CHECK_BATTLE_VALID, (p, v) => new object[] { 0, State(p).battle != null && State(p).battle.id == (string)v[0] });
			server.Register(BUY_DAILY_LEVEL_TIMES, BuyDailyLevelTimes);
			server.Register(QUICK_CLEAR, QuickClear);
		}

		/// <summary>
		/// A new player starts with the energy of level 1 and no party in the dungeon or its event.
		/// </summary>
		private static void NewPlayer(PPlayer player)
		{
			player.playerFight = new PPlayerFight();
			player.playerFight.energy = GFormula.runIntFormula(ConstantData.Frm_Energy, player.lv);
			player.playerFight.dungeon = new PDungeon();
			player.playerFight.dungeonEvent = new PDungeon();
			player.levels = new List<PLevel>();
		}

		private PlayerState State(PPlayer player)
		{
			PlayerState state;
			if (!m_States.TryGetValue(player, out state))
			{
				state = new PlayerState();
				m_States[player] = state;
			}
			return state;
		}

		/// <summary>
		/// [0, companions]: the strongest character of every other player.
		/// </summary>
		private object[] GetSixMan(PPlayer player, List<object> values)
		{
			List<PCharacter> list = new List<PCharacter>();
			foreach (PPlayer other in m_Server.Players)
			{
				if (other == player || other.character == null || other.character.Count == 0)
				{
					continue;
				}
				PCharacter best = other.character[0];
				foreach (PCharacter c in other.character)
				{
					if (c.lv > best.lv)
					{
						best = c;
					}
				}
				PCharacter companion = new PCharacter();
				companion.copyfrom(best);
				companion.playerId = other.pid;
				companion.playerName = other.name;
				companion.playerLv = other.lv;
				list.Add(companion);
			}
			State(player).sixMan = list;
			return new object[] { 0, list };
		}

		/// <summary>
		/// [index, six places]: every placed id must be the player's, and one at least placed.
		/// </summary>
		private object[] SaveFormation(PPlayer player, List<object> values)
		{
			List<int> places = values[1] as List<int>;
			if (places == null || places.Count != 6 || Attackers(player, places) == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			State(player).formations[(int)values[0]] = places;
			return new object[] { 0 };
		}

		internal static PCharacter[] Attackers(PPlayer player, List<int> places)
		{
			PCharacter[] attackers = new PCharacter[6];
			int count = 0;
			for (int i = 0; i < 6; i++)
			{
				if (places[i] != 0)
				{
					attackers[i] = player.character.Find(c => c.id == places[i]);
					if (attackers[i] == null)
					{
						return null;
					}
					count++;
				}
			}
			return count == 0 ? null : attackers;
		}

		/// <summary>
		/// [level, companion's player id, companion's place, formation index, six places,
		/// difficulty].
		/// </summary>
		private object[] Start(PPlayer player, List<object> values, int type)
		{
			int levelId = (int)values[0];
			int difficulty = values.Count > 5 ? (int)values[5] : 1;
			LevelBattleData level = LevelBattleData.Get(type, levelId, difficulty);
			PCharacter[] attackers = Attackers(player, values[4] as List<int>);
			if (level == null || attackers == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			sbyte[] friend = values[1] as sbyte[];
			int friendPos = (int)values[2];
			if (friend != null && friendPos >= 0 && friendPos < 6)
			{
				PCharacter companion = State(player).sixMan.Find(c => SameId(c.playerId, friend));
				if (companion == null || attackers[friendPos] != null)
				{
					return new object[] { ERROR_REFUSED };
				}
				attackers[friendPos] = companion;
			}
			PLevel daily = null;
			if (type == ConstantData.BT_DailyBattle)
			{
				g.txt.TXTFactory.TXTleveldaily row = LevelDailyReader.GetInstance().GetTable(levelId);
				daily = DailyGroup(player, row.group);
				if (player.lv < row.player_level_limit)
				{
					return new object[] { ERROR_REFUSED };
				}
				if (daily.point >= row.limit)
				{
					return new object[] { ERROR_NO_TIMES };
				}
			}
			if (player.playerFight.energy < level.cost)
			{
				return new object[] { ERROR_NO_ENERGY };
			}
			player.playerFight.energy -= level.cost;
			Battle battle = new Battle();
			battle.id = Guid.NewGuid().ToString("N");
			battle.type = type;
			battle.levelId = levelId;
			battle.difficulty = difficulty;
			battle.seed = m_Random.Next();
			battle.waves = level.waves;
			battle.attackers = attackers;
			State(player).battle = battle;
			PPlayer changes = new PPlayer();
			changes.playerFight = new PPlayerFight();
			changes.playerFight.energy = player.playerFight.energy;
			if (daily != null)
			{
				daily.point++;
				changes.levels = new List<PLevel> { daily };
			}
			return new object[] { 0, battle.id, battle.seed, battle.waves, changes };
		}

		/// <summary>
		/// A battle of another area (the fiend, a raid boss) on the player's formation, fought out on
		/// its orders and then settled by that area.
		/// </summary>
		internal object[] Begin(PPlayer player, int type, PCharacter[] attackers, List<int> waves, PPlayerFight changed, Action<BattleRunner, bool, PPlayer> settle)
		{
			Battle battle = new Battle();
			battle.id = Guid.NewGuid().ToString("N");
			battle.type = type;
			battle.seed = m_Random.Next();
			battle.waves = waves;
			battle.attackers = attackers;
			battle.settle = settle;
			State(player).battle = battle;
			PPlayer changes = new PPlayer();
			changes.playerFight = changed;
			return new object[] { 0, battle.id, battle.seed, battle.waves, changes };
		}

		private static bool SameId(sbyte[] a, sbyte[] b)
		{
			return a != null && b != null && ((ReadOnlySpan<sbyte>)a).SequenceEqual(b);
		}

		/// <summary>
		/// The player's record of a daily level group today: attempts used less those bought (point, as
		/// the screen counts limit - point) and bought (buycount), both back to 0 when the day (endTime,
		/// ms since 1970) is over.
		/// </summary>
		private static PLevel DailyGroup(PPlayer player, int group)
		{
			PLevel level = player.levels.Find(l => l.groupId == group);
			if (level == null)
			{
				level = new PLevel();
				level.groupId = group;
				player.levels.Add(level);
			}
			long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			if (level.endTime <= now)
			{
				level.point = 0;
				level.buycount = 0;
				level.endTime = new DateTimeOffset(DateTime.Today.AddDays(1)).ToUnixTimeMilliseconds();
			}
			return level;
		}

		/// <summary>
		/// [battle id, packed orders]: the battle is played again here and settled.
		/// </summary>
		private object[] SendOrders(PPlayer player, List<object> values)
		{
			Battle battle = State(player).battle;
			if (battle == null || battle.id != (string)values[0])
			{
				return new object[] { ERROR_REFUSED };
			}
			State(player).battle = null;
			// The engine finds the worn equipment in GameData's player, as the client does; a server
			// process of its own has none, so it lends the player for the replay.
			GameData data = GameData.GetInstance();
			bool lent = data.Player == null;
			if (lent)
			{
				data.Player = player;
			}
			BattleRunner runner = new BattleRunner(battle.seed, battle.attackers, battle.waves, battle.levelId);
			runner.Run(values[1] as List<int> ?? new List<int>());
			if (lent)
			{
				data.Player = null;
			}
			bool win = runner.battleManager.GPlayer.winTeam == 0;
			PPlayer changes = new PPlayer();
			if (battle.settle != null)
			{
				battle.settle(runner, win, changes);
			}
			else if (win)
			{
				Settle(player, battle, changes);
			}
			PPlayer after = new PPlayer();
			after.lv = player.lv;
			after.exp = player.exp;
			after.goldCoin = player.goldCoin;
			after.character = new List<PCharacter>();
			foreach (PCharacter c in battle.attackers)
			{
				if (Own(player, c))
				{
					after.character.Add(c);
				}
			}
			after.items = player.items;
			after.playerFight = player.playerFight;
			m_Server.Push(BATTLE_RESULT, 0, after, win);
			m_Server.Push(UPDATE_PLAYER, 0, changes);
			return new object[] { 0 };
		}

		/// <summary>
		/// The level's exp to the player, its play exp to the player's characters of the battle, its
		/// gold, and one of each of its drops; a main level is recorded cleared.
		/// </summary>
		private static void Settle(PPlayer player, Battle battle, PPlayer changes)
		{
			LevelBattleData level = LevelBattleData.Get(battle.type, battle.levelId, battle.difficulty);
			player.exp += level.exp;
			player.goldCoin += level.money;
			changes.lv = player.lv;
			changes.exp = player.exp;
			changes.goldCoin = player.goldCoin;
			changes.character = new List<PCharacter>();
			foreach (PCharacter c in battle.attackers)
			{
				if (Own(player, c))
				{
					CharacterData.LevelUp(c, level.playExp, CharacterData.MaxLv(c));
					changes.character.Add(c);
				}
			}
			changes.items = new List<PItem>();
			if (battle.type == ConstantData.BT_PlotlineBattle)
			{
				changes.levels = new List<PLevel> { Clear(player, battle.levelId, battle.difficulty) };
				g.txt.TXTFactory.TXTlevel row = LevelReader.GetInstance().GetTable(battle.levelId, battle.difficulty);
				foreach (int drop in new[] { row.drop_icon1, row.drop_icon2, row.drop_icon3, row.drop_icon4 })
				{
					if (drop != 0)
					{
						ItemHandlers.Give(player, drop, 1, changes.items);
					}
				}
			}
		}

		/// <summary>
		/// The main level's record (no endTime): the highest difficulty cleared (point) and its
		/// three missions done (bounus bits), all on a win.
		/// </summary>
		internal static PLevel Clear(PPlayer player, int levelId, int difficulty)
		{
			PLevel level = player.levels.Find(l => l.endTime == 0 && l.groupId == levelId);
			if (level == null)
			{
				level = new PLevel();
				level.groupId = levelId;
				level.endTime = 0;
				player.levels.Add(level);
			}
			level.point = (short)Math.Max(level.point, difficulty);
			level.bounus = 7;
			return level;
		}

		/// <summary>
		/// A character of the player's own (a companion may carry the same record id, which
		/// PCharacter's equality compares).
		/// </summary>
		private static bool Own(PPlayer player, PCharacter c)
		{
			return c != null && player.character.Exists(p => ReferenceEquals(p, c));
		}

		/// <summary>
		/// [daily level]: one more attempt at its group for the daily_level_buy_price gems, spent as the shops spend them, at most
		/// daily_level_buy_max_times a day.
		/// </summary>
		private object[] BuyDailyLevelTimes(PPlayer player, List<object> values)
		{
			g.txt.TXTFactory.TXTleveldaily row = LevelDailyReader.GetInstance().GetTable((int)values[0]);
			if (row == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			PLevel daily = DailyGroup(player, row.group);
			int price = GFormula.runIntFormula(ConstantData.Frm_Daily_Price, daily.buycount + 1);
			PPlayer changes = new PPlayer();
			if (daily.buycount >= GFormula.runIntFormula(ConstantData.Frm_Daily_Max_Buy_Times))
			{
				return new object[] { ShopHandlers.ERROR_LIMIT };
			}
			if (!ShopHandlers.SpendGems(player, changes, price))
			{
				return new object[] { ShopHandlers.ERROR_NO_GEM };
			}
			daily.buycount++;
			daily.point--;
			changes.levels = new List<PLevel> { daily };
			return new object[] { 0, changes };
		}

		/// <summary>
		/// [level, times]: a cleared main level swept at normal difficulty, within its sweeps of the
		/// day; each sweep spends its energy and the tickets of its consume ("item:count") and gives
		/// the level's exp, gold and drops.
		/// </summary>
		private object[] QuickClear(PPlayer player, List<object> values)
		{
			int levelId = (int)values[0];
			int times = (int)values[1];
			g.txt.TXTFactory.TXTlevel row = LevelReader.GetInstance().GetTable(levelId, 1);
			PlayerState state = State(player);
			if (state.sweepDay != DateTime.Today)
			{
				state.sweeps.Clear();
				state.sweepDay = DateTime.Today;
			}
			int done;
			state.sweeps.TryGetValue(levelId, out done);
			if (row == null || times < 1 || player.levels.Find(l => l.endTime == 0 && l.groupId == levelId) == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			if (done + times > row.quick_clear_times_per_day)
			{
				return new object[] { ERROR_NO_TIMES };
			}
			if (player.playerFight.energy < row.cost * times)
			{
				return new object[] { ERROR_NO_ENERGY };
			}
			PPlayer changes = new PPlayer();
			changes.items = new List<PItem>();
			if (row.quick_clear_consume != string.Empty && row.quick_clear_consume != "0")
			{
				string[] consume = row.quick_clear_consume.Split(':');
				PItem ticket = player.items.Find(i => i.itemId == int.Parse(consume[0]));
				int need = int.Parse(consume[1]) * times;
				if (ticket == null || ticket.num < need)
				{
					return new object[] { ERROR_NO_ITEM };
				}
				ticket.num -= need;
				changes.items.Add(ticket);
			}
			player.playerFight.energy -= row.cost * times;
			state.sweeps[levelId] = done + times;
			player.exp += row.exp * times;
			player.goldCoin += row.money * times;
			for (int n = 0; n < times; n++)
			{
				foreach (int drop in new[] { row.drop_icon1, row.drop_icon2, row.drop_icon3, row.drop_icon4 })
				{
					if (drop != 0)
					{
						ItemHandlers.Give(player, drop, 1, changes.items);
					}
				}
			}
			changes.lv = player.lv;
			changes.exp = player.exp;
			changes.goldCoin = player.goldCoin;
			changes.playerFight = new PPlayerFight();
			changes.playerFight.energy = player.playerFight.energy;
			return new object[] { 0, changes };
		}
	}
}
