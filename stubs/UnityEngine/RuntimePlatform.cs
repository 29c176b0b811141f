// Stand-in for the Unity engine: RuntimePlatform.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer = 13
	}
}
