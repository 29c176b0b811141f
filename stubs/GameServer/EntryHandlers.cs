// Stand-in for the game's servers: entering the game: the player's data with its finished
// tutorials and bought slots, naming the player, the first character, and the tournament's weekly reward.
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

namespace GameServer
{
	public class EntryHandlers : IRequestHandlers
	{
		public const short GET_PLAYER_DATA = 1012;
		public const short SET_PLAYER_NAME = 1002;
		public const short FIRST_CHARACTER = 1038;
		public const short TOURNAMENT_WEEK_REWARD = 1102;

		public const int ERROR_BAD_NAME = 111;
		public const int ERROR_NAME_TAKEN = 112;
		public const int ERROR_BAD_CHARACTER = 113;
		public const int MAX_NAME_LENGTH = 12;

		private readonly Dictionary<string, PPlayer> m_Names = new Dictionary<string, PPlayer>();

		public void Register(GameSocketServer server)
		{
			server.Register(GET_PLAYER_DATA, (player, values) =>
			{
				RaidHandlers.Fiend(player);
				return new object[] { 0, player, TutorialHandlers.Finished(player).ToArray(), TownHandlers.SignOf(player), ShopHandlers.Grids(player, true), ShopHandlers.Grids(player, false) };
			});
			server.Register(SET_PLAYER_NAME, SetName);
			server.Register(FIRST_CHARACTER, FirstCharacter);
			server.Register(TOURNAMENT_WEEK_REWARD, (player, values) => new object[] { 0 });
		}

		private object[] SetName(PPlayer player, List<object> values)
		{
			string name = ((values.Count > 0 ? values[0] as string : null) ?? "").Trim();
			if (name.Length == 0 || name.Length > MAX_NAME_LENGTH)
			{
				return new object[] { ERROR_BAD_NAME };
			}
			PPlayer owner;
			if (m_Names.TryGetValue(name, out owner) && owner != player)
			{
				return new object[] { ERROR_NAME_TAKEN };
			}
			if (player.name != null)
			{
				m_Names.Remove(player.name);
			}
			m_Names[name] = player;
			player.name = name;
			return new object[] { 0, name };
		}

		/// <summary>
		/// The main character of the group chosen (0-3), once.
		/// </summary>
		private object[] FirstCharacter(PPlayer player, List<object> values)
		{
			int index = values.Count > 0 && values[0] is int ? (int)values[0] : -1;
			if (index < 0 || index > 3 || player.initCharacterId != 0)
			{
				return new object[] { ERROR_BAD_CHARACTER };
			}
			player.initCharacterId = (short)(index * 4 + 2);
			return new object[] { 0, CharacterHandlers.GiveHero(player, player.initCharacterId, 1) };
		}
	}
}
