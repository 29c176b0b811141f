// Stand-in for the game's servers: a group of HTTP handlers, registered when the server starts.
namespace GameServer
{
	public interface IHttpHandlers
	{
		void Register(HttpServer http);
	}
}
