// Stand-in for the Unity engine: SystemInfo of this machine.
using System;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return Environment.GetEnvironmentVariable("LEGEND_DEVICE_ID") ?? Environment.MachineName; }
		}

		public static string deviceModel
		{
			get { return "PC"; }
		}

		public static string deviceName
		{
			get { return Environment.MachineName; }
		}

		public static string operatingSystem
		{
			get { return Environment.OSVersion.ToString(); }
		}

		public static int systemMemorySize
		{
			get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
		}

		public static int processorCount
		{
			get { return Environment.ProcessorCount; }
		}
	}
}
