// Stand-in for the Unity engine: Time, stepped by the Host by a fixed step of game time per frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float smoothDeltaTime
		{
			get { return deltaTime; }
		}

		public static float unscaledDeltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float unscaledTime { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }

		public static int frameCount { get; internal set; }

		public static float timeScale = 1f;
	}
}
