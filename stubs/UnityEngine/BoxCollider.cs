// Stand-in for the Unity engine: BoxCollider.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
	}
}
