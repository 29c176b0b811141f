// Stand-in for the Unity engine: RuntimeAnimatorController asset.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}
}
