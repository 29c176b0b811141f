// Stand-in for the Unity engine: RenderTextureFormat.
namespace UnityEngine
{
	public enum RenderTextureFormat
	{
		ARGB32
	}
}
