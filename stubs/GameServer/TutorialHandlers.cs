// Stand-in for the game's servers: the player's tutorial progress.
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

namespace GameServer
{
	public class TutorialHandlers : IRequestHandlers
	{
		public const short SET_TUTORIAL = 1088;
		public const int ERROR_NO_SUCH_TUTORIAL = GameSocketServer.ERROR_REFUSED;

		private static readonly Dictionary<PPlayer, List<byte>> s_Finished = new Dictionary<PPlayer, List<byte>>();

		public void Register(GameSocketServer server)
		{
			server.Register(SET_TUTORIAL, SetTutorial);
		}

		/// <summary>
		/// The ids of the tutorials the player has finished.
		/// </summary>
		public static List<byte> Finished(PPlayer player)
		{
			List<byte> done;
			if (!s_Finished.TryGetValue(player, out done))
			{
				done = new List<byte>();
				s_Finished[player] = done;
			}
			return done;
		}

		/// <summary>
		/// Records a finished tutorial in the player's data, once.
		/// </summary>
		private static object[] SetTutorial(PPlayer player, List<object> values)
		{
			int id = values.Count > 0 ? Convert.ToInt32(values[0]) : -1;
			if (id < 0 || id > byte.MaxValue || !Enum.IsDefined(typeof(TutorialType), (byte)id))
			{
				return new object[] { ERROR_NO_SUCH_TUTORIAL };
			}
			List<byte> finished = Finished(player);
			if (!finished.Contains((byte)id))
			{
				finished.Add((byte)id);
			}
			return new object[] { 0 };
		}
	}
}
