using System;

namespace SimpleFramework
{
	public class AppConst
	{
		public static string OSVer = Environment.OSVersion.VersionString;
		public static string DeviceId = Environment.MachineName;
		public static string OSP = "a";
		public static bool UsePackaging = false;
		public static bool IsReviewServer = false;

		/// <summary>
		/// The folder under the persistent data path that the downloaded asset bundles go to.
		/// </summary>
		public static string ArtResourceUrl = "/AssetBundle/";

		public static void SetToReviewServer()
		{
			IsReviewServer = true;
		}

		public static void SetToOfficialServer()
		{
			IsReviewServer = false;
		}
	}
}
