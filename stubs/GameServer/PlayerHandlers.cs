// Stand-in for the game's servers: the player's data.
namespace GameServer
{
	public class PlayerHandlers : IRequestHandlers
	{
		public const short GET_PLAYER_DATA = 1012;

		public void Register(GameSocketServer server)
		{
			server.Register(GET_PLAYER_DATA, (player, values) =>
			{
				RaidHandlers.Fiend(player);
				return new object[] { 0, player };
			});
		}
	}
}
