// Stand-in for the Unity engine: RaycastHit.
namespace UnityEngine
{
	public struct RaycastHit
	{
	}
}
