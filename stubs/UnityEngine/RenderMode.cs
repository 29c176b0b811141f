// Stand-in for the Unity engine: RenderMode.
namespace UnityEngine
{
	public enum RenderMode
	{
		WorldSpace
	}
}
