// Stand-in for the Unity engine: Application; persistentDataPath is the folder that the LEGEND_DATA_DIR setting names (else persistent/ beside the program).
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
				string dir = Environment.GetEnvironmentVariable("LEGEND_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
				{
					dir = Path.Combine(AppContext.BaseDirectory, "persistent");
				}
				Directory.CreateDirectory(dir);
				return dir.TrimEnd('/');
			}
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static bool isMobilePlatform
		{
			get { return false; }
		}

		public static int targetFrameRate = -1;

		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static SystemLanguage systemLanguage = SystemLanguage.ChineseSimplified;

		public static string lastOpenedURL { get; private set; }

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
		}
	}
}
