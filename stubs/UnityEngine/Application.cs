// Stand-in for the Unity engine: UnityEngine.Application. persistentDataPath is the folder that the
// LEGEND_DATA_PATH variable names, else "PersistentData" beside the program.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("LEGEND_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static SystemLanguage systemLanguage = SystemLanguage.ChineseSimplified;
	}
}
