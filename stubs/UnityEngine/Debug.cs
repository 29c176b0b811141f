// Stand-in for the Unity engine: Debug, the log, written to standard error when the LEGEND_LOG
// setting is present; lines are not drawn.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool enabled = true;

		public static void Log(object message)
		{
			Write("Log", message);
		}

		public static void Log(object message, Object context)
		{
			Write("Log", message);
		}

		public static void LogWarning(object message, Object context)
		{
			Write("Warning", message);
		}

		public static void LogError(object message, Object context)
		{
			Write("Error", message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void LogWarning(object message)
		{
			Write("Warning", message);
		}

		public static void LogError(object message)
		{
			Write("Error", message);
		}

		public static void LogException(Exception exception)
		{
			Write("Exception", exception);
		}

		private static void Write(string kind, object message)
		{
			if (enabled && Environment.GetEnvironmentVariable("LEGEND_LOG") != null)
			{
				Console.Error.WriteLine("[" + kind + "] " + message);
			}
		}
	}
}
