using System;

namespace SimpleFramework
{
	public class AppConst
	{
		public static string OSVer = Environment.OSVersion.VersionString;
		public static string DeviceId = Environment.MachineName;
		public static string OSP = "a";
	}
}
