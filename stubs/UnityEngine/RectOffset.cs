// Stand-in for the Unity engine: RectOffset.
namespace UnityEngine
{
	public class RectOffset
	{
		public int top;

		public int bottom;

		public RectOffset()
		{
		}
	}
}
