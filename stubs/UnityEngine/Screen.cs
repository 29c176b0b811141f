// Stand-in for the Unity engine: Screen; a fixed landscape size, settable by the host.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;

		public static int height = 720;

		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;

		public static int sleepTimeout = SleepTimeout.SystemSetting;

		public static bool autorotateToPortrait;

		public static bool autorotateToPortraitUpsideDown;

		public static bool autorotateToLandscapeLeft = true;

		public static bool autorotateToLandscapeRight = true;
	}
}
