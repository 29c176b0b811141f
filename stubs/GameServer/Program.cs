// Stand-in for the game's servers: the TCP game protocol on 127.0.0.1, with the players kept in memory.
using System;

namespace GameServer
{
	public static class Program
	{
		/// <summary>
		/// Arguments: the game port and the HTTP port. Standard input takes "roll TEXT" (push a rolling
		/// message) and "quit".
		/// </summary>
		public static int Main(string[] args)
		{
			int port;
			int httpPort;
			if (args.Length < 2 || !int.TryParse(args[0], out port) || !int.TryParse(args[1], out httpPort))
			{
				Console.Error.WriteLine("usage: GameServer GAME_PORT HTTP_PORT");
				return 2;
			}
			GameSocketServer server = new GameSocketServer(port);
			server.onNewPlayer += ItemHandlers.GiveStarterBag;
			server.Start();
			HttpServer http = new HttpServer(httpPort, server);
			http.Start();
			Console.WriteLine("game server on 127.0.0.1:" + server.Port + ", http on 127.0.0.1:" + http.Port);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.StartsWith("roll "))
				{
					server.PushRollingMessage(line.Substring(5));
				}
				else if (line.Trim() == "quit")
				{
					break;
				}
			}
			http.Stop();
			server.Stop();
			return 0;
		}
	}
}
