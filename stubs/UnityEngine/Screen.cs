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

		public static float dpi = 160f;

		public static bool fullScreen = true;

		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}
}
