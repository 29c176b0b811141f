// Stand-in for the game's servers: the TCP game protocol on 127.0.0.1, with the players kept in memory.
using System;

namespace GameServer
{
	public static class Program
	{
		/// <summary>
		/// Arguments: the game port and the HTTP port. Standard input takes "roll TEXT" (push a rolling
		/// message), "raidboss ID" (a raid boss of that raidboss row appears to each player),
		/// "raidhit DAMAGE" (another player hits the newest live raid boss) and "quit".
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
			GameApp.GetInstance().InitConfig();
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
				else if (line.StartsWith("raid"))
				{
					try
					{
						if (line.StartsWith("raidboss "))
						{
							RaidHandlers.Of(server).Appear(int.Parse(line.Substring(9)));
						}
						else if (line.StartsWith("raidhit "))
						{
							RaidHandlers.Of(server).HitNewest(int.Parse(line.Substring(8)));
						}
					}
					catch (Exception e)
					{
						Console.WriteLine(e.Message);
					}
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
