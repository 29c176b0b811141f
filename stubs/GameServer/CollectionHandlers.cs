// Stand-in for the game's servers: the collection event, from the players' items of the event and the
// collection tables.
using System;
using System.Collections.Generic;
using System.IO;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using static g.txt.TXTFactory;

namespace GameServer
{
	public class CollectionHandlers : IRequestHandlers
	{
		public const short GET_COLLECTION_ALL = 1135;
		public const short GET_COLLECTION_REWARD = 1136;
		public const short GET_COLLECTION_PERSONAL_REWARD = 1137;
		public const short GET_COLLECTION_SELF_RANK = 1138;
		public const short GET_COLLECTION_TOP_RANK = 1139;

		public const int ERROR_TIER_NOT_REACHED = 131;
		public const int ERROR_TIER_TAKEN = 132;
		public const int ERROR_NO_TIER = 133;

		private const int k_TopCount = 100;

		private static readonly Dictionary<PPlayer, List<int>> s_PersonalTaken = new Dictionary<PPlayer, List<int>>(ReferenceEqualityComparer.Instance);
		private static readonly Dictionary<PPlayer, List<int>> s_AllTaken = new Dictionary<PPlayer, List<int>>(ReferenceEqualityComparer.Instance);

		private GameSocketServer m_Server;

		public void Register(GameSocketServer server)
		{
			m_Server = server;
			string tables = Path.Combine(AppContext.BaseDirectory, "Resources", "Table") + "/";
			CollectionAllReader.GetInstance().Load(tables + "collectionall.txt");
			CollectionPersonalReader.GetInstance().Load(tables + "collectionpersonal.txt");
			server.Register(GET_COLLECTION_ALL, (player, values) => new object[] { 0, ServerTotal(), Collected(player), Collected(player),
				Taken(s_PersonalTaken, player), Taken(s_AllTaken, player) });
			server.Register(GET_COLLECTION_SELF_RANK, (player, values) => new object[] { 0, RankOf(player), Collected(player) });
			server.Register(GET_COLLECTION_TOP_RANK, (player, values) => new object[] { 0, TopRanks() });
			server.Register(GET_COLLECTION_PERSONAL_REWARD, (player, values) =>
			{
				TXTcollectionpersonal tier = CollectionPersonalReader.GetInstance().GetTable((int)values[0]);
				return tier == null ? new object[] { ERROR_NO_TIER } : Claim(player, s_PersonalTaken, tier.id, Collected(player), tier.need_item_num, tier.gift_id);
			});
			server.Register(GET_COLLECTION_REWARD, (player, values) =>
			{
				TXTcollectionall tier = CollectionAllReader.GetInstance().GetTable((int)values[0]);
				return tier == null ? new object[] { ERROR_NO_TIER } : Claim(player, s_AllTaken, tier.id, ServerTotal(), tier.need_item_num, tier.gift_id);
			});
		}

		/// <summary>
		/// The event's items the player holds (none are spent in this stand-in, so also those collected).
		/// </summary>
		private static int Collected(PPlayer player)
		{
			int itemId = CollectionAllReader.GetInstance().GetTable(1).need_item_id;
			int num = 0;
			player.items.ForEach(i => num += i.itemId == itemId ? i.num : 0);
			return num;
		}

		private int ServerTotal()
		{
			int total = 0;
			m_Server.GetPlayers().ForEach(p => total += Collected(p));
			return total;
		}

		/// <summary>
		/// The players with items, most first (the earlier registered first among equals).
		/// </summary>
		private List<PPlayer> Ranked()
		{
			List<PPlayer> players = m_Server.GetPlayers().FindAll(p => Collected(p) > 0);
			players.Sort((a, b) => Collected(a) != Collected(b) ? Collected(b) - Collected(a) : a.registerTime.CompareTo(b.registerTime));
			return players;
		}

		private int RankOf(PPlayer player)
		{
			int index = Ranked().FindIndex(p => ReferenceEquals(p, player));
			return index < 0 ? -1 : index + 1;
		}

		private List<PRank> TopRanks()
		{
			List<PPlayer> ranked = Ranked();
			List<PRank> list = new List<PRank>();
			for (int i = 0; i < ranked.Count && i < k_TopCount; i++)
			{
				PRank rank = new PRank();
				rank.rank = i + 1;
				rank.name = ranked[i].name ?? string.Empty;
				rank.lv = (short)ranked[i].lv;
				rank.portrait = ranked[i].initCharacterId;
				rank.score = Collected(ranked[i]);
				list.Add(rank);
			}
			return list;
		}

		private static List<int> Taken(Dictionary<PPlayer, List<int>> taken, PPlayer player)
		{
			List<int> ids;
			if (!taken.TryGetValue(player, out ids))
			{
				ids = new List<int>();
				taken[player] = ids;
			}
			return ids;
		}

		/// <summary>
		/// A tier reached and not yet taken grants its gift: [0, tier id, the player's changed gold and items].
		/// </summary>
		private static object[] Claim(PPlayer player, Dictionary<PPlayer, List<int>> taken, int id, int point, int need, int giftId)
		{
			if (point < need)
			{
				return new object[] { ERROR_TIER_NOT_REACHED };
			}
			if (Taken(taken, player).Contains(id))
			{
				return new object[] { ERROR_TIER_TAKEN };
			}
			Taken(taken, player).Add(id);
			return new object[] { 0, id, TownHandlers.Grant(player, GiftReader.GetInstance().GetTable(giftId)) };
		}
	}
}
