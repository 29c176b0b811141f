// Stand-in for the Unity engine: Animation (legacy); plays nothing.
namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
	}
}
