// Stand-in for the Unity engine: RenderSettings, the scene's fog settings (kept, nothing is drawn).
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static float fogDensity = 0.01f;
		public static float fogStartDistance;
		public static float fogEndDistance = 300f;
		public static FogMode fogMode = FogMode.ExponentialSquared;
	}
}
