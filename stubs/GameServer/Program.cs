// Stand-in for the game's servers: the TCP game protocol on 127.0.0.1, with the players kept in memory.
using System;
using System.Collections.Generic;
using System.Reflection;
using com.tellaren.legend.net.protocol;
using g.net;

namespace GameServer
{
	public static class Program
	{
		/// <summary>
		/// Arguments: the game port and the HTTP port. Standard input takes "roll TEXT" (push a rolling
		/// message), "raidboss ID" (a raid boss of that raidboss row appears to each player),
		/// "raidhit DAMAGE" (another player hits the newest live raid boss), "close CODE" (the server
		/// closes the players' sockets with that reason), "stop" (the server stops answering), "set FIELD
		/// VALUE" (a number field of every player, e.g. "set lv 15", "set playerFight.energy 5"), "give item
		/// TEMPLATE NUM" and "give hero CHARACTER LV" (items or a hero to every player), "market SECONDS"
		/// (how long the item markets rolled from now on last), "companion NAME CHARACTER LV" (another
		/// player of that name with that character, whom the companion list offers), "clear LEVEL" (every
		/// player has cleared that main level with its missions) and "quit".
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
				else if (line.StartsWith("close "))
				{
					server.Push(GSocketConnection.CLOSE_CODE, int.Parse(line.Substring(6)));
				}
				else if (line.Trim() == "stop")
				{
					server.Stop();
				}
				else if (line.StartsWith("set "))
				{
					string[] words = line.Split(' ');
					string[] path = words[1].Split('.');
					server.ForEachPlayer(player =>
					{
						object owner = player;
						for (int i = 0; i < path.Length - 1; i++)
						{
							owner = owner.GetType().GetProperty(path[i]).GetValue(owner);
						}
						PropertyInfo field = owner.GetType().GetProperty(path[path.Length - 1]);
						field.SetValue(owner, Convert.ChangeType(words[2], field.PropertyType));
					});
				}
				else if (line.StartsWith("companion "))
				{
					string[] words = line.Split(' ');
					PPlayer other = server.Join(words[1]);
					other.name = words[1];
					CharacterHandlers.GiveHero(other, int.Parse(words[2]), int.Parse(words[3]));
				}
				else if (line.StartsWith("give "))
				{
					string[] words = line.Split(' ');
					int id = int.Parse(words[2]);
					int num = int.Parse(words[3]);
					server.ForEachPlayer(player =>
					{
						if (words[1] == "hero")
						{
							CharacterHandlers.GiveHero(player, id, num);
						}
						else
						{
							ItemHandlers.Give(player, id, num, new List<PItem>());
						}
					});
				}
				else if (line.StartsWith("market "))
				{
					ShopHandlers.MarketRefreshSeconds = int.Parse(line.Substring(7));
				}
				else if (line.StartsWith("clear "))
				{
					server.ForEachPlayer(player => BattleHandlers.Clear(player, int.Parse(line.Substring(6)), 1));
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
