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

		public static bool GetMouseButtonUp(int button)
		{
			return false;
		}

		public static Touch GetTouch(int index)
		{
			Touch t = new Touch();
			t.position = mousePosition;
			return t;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}

		public static bool GetKey(KeyCode key)
		{
			return false;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return false;
		}

		public static float GetAxis(string axisName)
		{
			return 0f;
		}

		public static bool multiTouchEnabled = true;
	}
}
