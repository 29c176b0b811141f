// Stand-in for the game's servers: the player's tutorial progress.
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

namespace GameServer
{
	public class TutorialHandlers : IRequestHandlers
	{
		public const short SET_TUTORIAL = 1088;
		public const int ERROR_NO_SUCH_TUTORIAL = 3;

		public void Register(GameSocketServer server)
		{
			server.Register(SET_TUTORIAL, SetTutorial);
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
			List<sbyte> finished = new List<sbyte>(player.tutorials ?? new sbyte[0]);
			if (!finished.Contains((sbyte)id))
			{
				finished.Add((sbyte)id);
				player.tutorials = finished.ToArray();
			}
			return new object[] { 0 };
		}
	}
}
