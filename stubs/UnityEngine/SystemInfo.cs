// Stand-in for the Unity engine: SystemInfo of this machine.
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel
		{
			get { return "PC"; }
		}

		public static string operatingSystem
		{
			get { return Environment.OSVersion.ToString(); }
		}
	}
}
