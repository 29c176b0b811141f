// Stand-in for the Unity engine: VerticalWrapMode.
namespace UnityEngine
{
	public enum VerticalWrapMode
	{
		Truncate,
		Overflow
	}
}
