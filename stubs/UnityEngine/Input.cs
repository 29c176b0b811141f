// Stand-in for the Unity engine: Input; the host sets the pointer (a click is dispatched through Host.Click).
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;

		public static int touchCount;

		internal static bool s_MouseDown;

		public static bool GetMouseButtonDown(int button)
		{
			return s_MouseDown && button == 0;
		}

		public static bool GetMouseButton(int button)
		{
			return s_MouseDown && button == 0;
		}

		public static Touch GetTouch(int index)
		{
			return new Touch();
		}
	}
}
