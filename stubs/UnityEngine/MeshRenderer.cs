// Stand-in for the Unity engine: MeshRenderer (draws nothing).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
