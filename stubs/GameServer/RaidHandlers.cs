// Stand-in for the game's servers: the fiend domain (its battle start and its market) and the raid
// bosses (list, details, battle start, damage, reward), from the players' state and the tables.
using System;
using System.Collections.Generic;
using System.Linq;
using com.tellaren.legend.net.protocol;
using g.formula;
using g.net;
using legend.battle.logic;
using static g.txt.TXTFactory;
using static GameServer.GameSocketServer;

namespace GameServer
{
	public class RaidHandlers : IRequestHandlers
	{
		public const short RAID_BOSS_APPEAR = 15;
		public const short START_IN_FIEND_BATTLE = 1097;
		public const short FIEND_MARKET = 1098;
		public const short GET_RAID_BOSS_LIST = 1141;
		public const short GET_RAID_BOSS_INFO = 1142;
		public const short START_RAID_BOSS_BATTLE = 1143;
		public const short RECEIVE_RAID_BOSS_REWARD = 1144;

		private static readonly Dictionary<GameSocketServer, RaidHandlers> s_ByServer = new Dictionary<GameSocketServer, RaidHandlers>();

		private class Boss
		{
			public PRaidBoss record;
			public int hp;
			public readonly List<PRaidBossDamage> damages = new List<PRaidBossDamage>();
			public readonly HashSet<string> rewarded = new HashSet<string>();
		}

		private static readonly sbyte[] s_OtherPid = { 1, 2, 3, 4 };

		private readonly List<Boss> m_Bosses = new List<Boss>();
		private GameSocketServer m_Server;

		public static RaidHandlers Of(GameSocketServer server)
		{
			lock (s_ByServer)
			{
				return s_ByServer[server];
			}
		}

		public void Register(GameSocketServer server)
		{
			m_Server = server;
			lock (s_ByServer)
			{
				s_ByServer[server] = this;
			}
			server.Register(START_IN_FIEND_BATTLE, StartInFiendBattle);
			server.Register(FIEND_MARKET, FiendMarket);
			server.Register(GET_RAID_BOSS_LIST, (player, values) => new object[] { 0, m_Bosses.ConvertAll(b => (GProtocolClass)b.record) });
			server.Register(GET_RAID_BOSS_INFO, GetRaidBossInfo);
			server.Register(START_RAID_BOSS_BATTLE, StartRaidBossBattle);
			server.Register(RECEIVE_RAID_BOSS_REWARD, ReceiveRaidBossReward);
		}

		/// <summary>
		/// Each player known gets a boss of the raidboss row, found by that player, and every client is
		/// told it appeared.
		/// </summary>
		public void Appear(int txtId)
		{
			if (RaidBossReader.GetInstance().GetTable(txtId) == null)
			{
				throw new ArgumentException("no raid boss " + txtId);
			}
			m_Server.ForEachPlayer(player =>
			{
				Boss boss = new Boss();
				boss.record = new PRaidBoss();
				boss.record.id = Guid.NewGuid().ToString("N");
				boss.record.raidId = txtId;
				boss.record.totalDamage = 0;
				boss.record.discovererId = player.pid;
				boss.record.discovererName = player.name ?? string.Empty;
				boss.record.playerNum = 0;
				boss.record.createTime = DateTime.UtcNow;
				boss.hp = EnemyReader.GetInstance().GetTable(EnemyWaveReader.GetInstance().GetTable(RaidBossReader.GetInstance().GetTable(txtId).enemywave_id).enemy_5).hp;
				m_Bosses.Add(boss);
			});
			m_Server.Push(RAID_BOSS_APPEAR, 0, txtId);
		}

		/// <summary>
		/// A battle's damage to a boss, by a player (or by one of the other players, who are not
		/// played here): the boss dies when its damage reaches its health.
		/// </summary>
		public void AddDamage(string bossId, sbyte[] pid, string name, int lv, int damage)
		{
			lock (m_Server.SyncRoot)
			{
				Boss boss = m_Bosses.Find(b => b.record.id == bossId);
				if (boss == null || IsDead(boss))
				{
					throw new ArgumentException("no live raid boss " + bossId);
				}
				DamageRow(boss, pid, name, lv).damage += damage;
				boss.record.totalDamage += damage;
				if (boss.record.totalDamage >= boss.hp)
				{
					boss.record.deadTime = DateTime.UtcNow;
				}
			}
		}

		/// <summary>
		/// The other players of the raid, who are not played here: one of them hits the newest live
		/// boss.
		/// </summary>
		public void HitNewest(int damage)
		{
			lock (m_Server.SyncRoot)
			{
				Boss boss = m_Bosses.FindLast(b => !IsDead(b));
				if (boss == null)
				{
					throw new ArgumentException("no live raid boss");
				}
				AddDamage(boss.record.id, s_OtherPid, "Raider", RaidBossReader.GetInstance().GetTable(boss.record.raidId).lv, damage);
			}
		}

		public List<PRaidBoss> Bosses()
		{
			lock (m_Server.SyncRoot)
			{
				return m_Bosses.ConvertAll(b => b.record);
			}
		}

		private static bool IsDead(Boss boss)
		{
			return boss.record.HasDeadTime();
		}

		private static string Key(sbyte[] pid)
		{
			return Convert.ToBase64String((byte[])(Array)pid);
		}

		private PRaidBossDamage DamageRow(Boss boss, sbyte[] pid, string name, int lv)
		{
			PRaidBossDamage row = boss.damages.Find(d => Key(d.pid) == Key(pid));
			if (row == null)
			{
				row = new PRaidBossDamage();
				row.pid = pid;
				row.name = name ?? string.Empty;
				row.lv = lv;
				row.portrait = 0;
				row.damage = 0;
				row.rank = 0;
				boss.damages.Add(row);
				boss.record.playerNum = boss.damages.Count;
			}
			return row;
		}

		private List<PRaidBossDamage> Ranked(Boss boss)
		{
			List<PRaidBossDamage> ranked = boss.damages.OrderByDescending(d => d.damage).ToList();
			for (int i = 0; i < ranked.Count; i++)
			{
				ranked[i].rank = i + 1;
			}
			return ranked;
		}

		private object[] GetRaidBossInfo(PPlayer player, List<object> values)
		{
			Boss boss = m_Bosses.Find(b => b.record.id == (string)values[0]);
			if (boss == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			return new object[] { 0, boss.record, Ranked(boss).ConvertAll(d => (GProtocolClass)d) };
		}

		/// <summary>
		/// A live boss whose time is not up; the first battle is free, each later one costs the
		/// row's energy.
		/// </summary>
		private object[] StartRaidBossBattle(PPlayer player, List<object> values)
		{
			Boss boss = m_Bosses.Find(b => b.record.id == (string)values[0]);
			PCharacter[] attackers = BattleHandlers.Attackers(player, values[2] as List<int>);
			if (boss == null || attackers == null || IsDead(boss) || DateTime.UtcNow >= boss.record.createTime.AddHours(GFormula.runIntFormula("raidboss_time")))
			{
				return new object[] { ERROR_REFUSED };
			}
			TXTraidboss txt = RaidBossReader.GetInstance().GetTable(boss.record.raidId);
			PPlayerFight fight = Fight(player);
			int times;
			fight.raidBossBattleTimes.TryGetValue(boss.record.id, out times);
			int cost = times > 0 ? txt.cost : 0;
			if (fight.energy < cost)
			{
				return new object[] { ERROR_NO_ENERGY };
			}
			fight.energy -= cost;
			fight.raidBossBattleTimes[boss.record.id] = times + 1;
			DamageRow(boss, player.pid, player.name, player.lv);
			PPlayerFight changed = new PPlayerFight();
			changed.energy = fight.energy;
			changed.raidBossBattleTimes = new Dictionary<string, int> { { boss.record.id, times + 1 } };
			return BattleHandlers.Of(m_Server).Begin(player, (int)LBattleType.EVIL_BOSS_RAID_BATTLE, attackers, new List<int> { txt.enemywave_id }, changed, (runner, win, changes) =>
			{
				if (!IsDead(boss))
				{
					AddDamage(boss.record.id, player.pid, player.name, player.lv, Math.Min(BossDamage(runner), boss.hp - boss.record.totalDamage));
				}
			});
		}

		/// <summary>
		/// The chest of a dead boss, a minute after its death, once per player who fought it: by the
		/// player's rank in its damage list, items 3951 (first) to 3954 (fourth and below).
		/// </summary>
		private object[] ReceiveRaidBossReward(PPlayer player, List<object> values)
		{
			Boss boss = m_Bosses.Find(b => b.record.id == (string)values[0]);
			if (boss == null || !IsDead(boss) || DateTime.UtcNow < boss.record.deadTime.AddMinutes(1) || boss.rewarded.Contains(Key(player.pid)))
			{
				return new object[] { ERROR_REFUSED };
			}
			PRaidBossDamage own = Ranked(boss).Find(d => Key(d.pid) == Key(player.pid));
			if (own == null)
			{
				return new object[] { ERROR_REFUSED };
			}
			boss.rewarded.Add(Key(player.pid));
			PChest chest = new PChest();
			chest.id = 3950 + Math.Min(own.rank, 4);
			chest.num = 1;
			PPlayer changed = new PPlayer();
			changed.items = new List<PItem>();
			ItemHandlers.Give(player, chest.id, chest.num, changed.items);
			return new object[] { 0, changed, chest };
		}

		/// <summary>
		/// One of the fiend's challenges; a spent challenge comes back an hour later.
		/// </summary>
		private object[] StartInFiendBattle(PPlayer player, List<object> values)
		{
			PFiend fiend = Fiend(player);
			PCharacter[] attackers = BattleHandlers.Attackers(player, values[1] as List<int>);
			if (fiend.challengeNum <= 0 || attackers == null)
			{
				return new object[] { attackers == null ? ERROR_REFUSED : ERROR_NO_TIMES };
			}
			if (fiend.challengeNum == GFormula.runIntFormula("fiend_challenge_max"))
			{
				fiend.recoverTime = DateTime.UtcNow.AddHours(1);
			}
			fiend.challengeNum--;
			TXTlevelfiend level = LevelFiendReader.GetInstance().GetTable(fiend.levelID);
			List<int> waves = new[] { level.enemy_wave_1, level.enemy_wave_2, level.enemy_wave_3, level.enemy_wave_4, level.enemy_wave_5, level.enemy_wave_6, level.enemy_wave_7, level.enemy_wave_8, level.enemy_wave_9, level.enemy_wave_10 }.Where(w => w != 0).ToList();
			PPlayerFight changed = new PPlayerFight();
			changed.fiend = fiend;
			return BattleHandlers.Of(m_Server).Begin(player, ConstantData.BT_FiendBattle, attackers, waves, changed, (runner, win, changes) =>
			{
				int hp = fiend.fiendHP < 0 ? EnemyReader.GetInstance().GetTable(EnemyWaveReader.GetInstance().GetTable(waves[0]).enemy_5).hp : fiend.fiendHP;
				fiend.fiendHP = Math.Max(0, hp - BossDamage(runner));
				string[] drop = level.drop.Split(':');
				changes.items = new List<PItem>();
				ItemHandlers.Give(player, int.Parse(drop[0]), int.Parse(drop[1]), changes.items);
				changes.playerFight = new PPlayerFight();
				changes.playerFight.fiend = fiend;
			});
		}

		/// <summary>
		/// The damage a battle did to the boss, the wave's fifth enemy.
		/// </summary>
		private static int BossDamage(BattleRunner runner)
		{
			Character boss = runner.battleManager.GetCharacterList().Find(c => c.PosID == 10);
			return boss == null ? 0 : boss.cAttribute.value[CharAttrType.MaxHP] - Math.Max(boss.cAttribute.HP, 0);
		}

		/// <summary>
		/// A package of the fiend market for its price in fiend currency.
		/// </summary>
		private object[] FiendMarket(PPlayer player, List<object> values)
		{
			TXTfiendmarket row = FiendMarketReader.GetInstance().GetTable((int)values[0]);
			if (row == null || player.items.Where(i => i.itemId == row.cost_item_id).Sum(i => i.num) < row.cost_num)
			{
				return new object[] { row == null ? ERROR_REFUSED : ERROR_NO_ITEM };
			}
			PPlayer changed = new PPlayer();
			changed.items = new List<PItem>();
			int left = row.cost_num;
			foreach (PItem item in player.items.Where(i => i.itemId == row.cost_item_id).ToList())
			{
				int take = Math.Min(left, item.num);
				item.num -= take;
				left -= take;
				changed.items.Add(item);
			}
			player.items.RemoveAll(i => i.num <= 0);
			ItemHandlers.Give(player, row.item_id, row.item_num, changed.items);
			return new object[] { 0, changed };
		}

		private static PPlayerFight Fight(PPlayer player)
		{
			if (player.playerFight == null)
			{
				player.playerFight = new PPlayerFight();
				player.playerFight.energy = 0;
			}
			if (player.playerFight.raidBossBattleTimes == null)
			{
				player.playerFight.raidBossBattleTimes = new Dictionary<string, int>();
			}
			return player.playerFight;
		}

		/// <summary>
		/// The player's fiend: the first fiend level at the player's level with full health and all
		/// challenges, renewed each day; challenges come back one an hour.
		/// </summary>
		public static PFiend Fiend(PPlayer player)
		{
			PPlayerFight fight = Fight(player);
			DateTime now = DateTime.UtcNow;
			int max = GFormula.runIntFormula("fiend_challenge_max");
			if (fight.fiend == null || now >= fight.fiend.refreshTime)
			{
				fight.fiend = new PFiend();
				fight.fiend.levelID = LevelFiendReader.GetInstance().GetTableList()[0].id;
				fight.fiend.fiendLv = player.lv;
				fight.fiend.fiendHP = -1;
				fight.fiend.challengeNum = max;
				fight.fiend.refreshTime = now.Date.AddDays(1);
				fight.fiend.recoverTime = now;
			}
			while (fight.fiend.challengeNum < max && now >= fight.fiend.recoverTime)
			{
				fight.fiend.challengeNum++;
				fight.fiend.recoverTime = fight.fiend.recoverTime.AddHours(1);
			}
			return fight.fiend;
		}
	}
}
