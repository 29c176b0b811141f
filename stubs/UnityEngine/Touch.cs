// Stand-in for the Unity engine: Touch.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId;
	}
}
