// Stand-in for the game's servers: a group of request handlers, registered when the server starts.
namespace GameServer
{
	public interface IRequestHandlers
	{
		void Register(GameSocketServer server);
	}
}
