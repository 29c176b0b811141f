// Stand-in for the Unity engine: the UnityEngine.Networking namespace, which the project only imports.
namespace UnityEngine.Networking
{
	internal static class NetworkingNamespace
	{
	}
}
