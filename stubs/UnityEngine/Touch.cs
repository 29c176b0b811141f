// Stand-in for the Unity engine: Touch.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId;

		public Vector2 position;

		public Vector2 deltaPosition;

		public TouchPhase phase;

		public int tapCount;
	}
}
