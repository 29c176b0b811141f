// Stand-in for the Unity engine: UnityEngine.SystemInfo, describing the machine the host runs on.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string operatingSystem
		{
			get
			{
				return RuntimeInformation.OSDescription;
			}
		}

		public static string deviceModel
		{
			get
			{
				return Environment.MachineName;
			}
		}
	}
}
