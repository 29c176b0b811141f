// Stand-in for the game's servers: the TCP game protocol on 127.0.0.1, with the players kept in memory.
using System;

namespace GameServer
{
	public static class Program
	{
		/// <summary>
		/// Arguments: the port. Standard input takes "roll TEXT" (push a rolling message) and "quit".
		/// </summary>
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: GameServer PORT");
				return 2;
			}
			GameSocketServer server = new GameSocketServer(port);
			server.Start();
			Console.WriteLine("game server on 127.0.0.1:" + server.Port);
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
			server.Stop();
			return 0;
		}
	}
}
