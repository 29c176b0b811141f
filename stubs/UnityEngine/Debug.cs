// Stand-in for the Unity engine (UnityEngine.Debug): writes the log to standard error.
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

		public static void LogFormat(string format, params object[] args)
		{
			Write("Log", string.Format(format, args));
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			Write("Error", string.Format(format, args));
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
