// Stand-in for the Unity engine: HorizontalWrapMode.
namespace UnityEngine
{
	public enum HorizontalWrapMode
	{
		Wrap,
		Overflow
	}
}
