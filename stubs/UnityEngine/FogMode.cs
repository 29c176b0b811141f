// Stand-in for the Unity engine: FogMode, how the scene's fog thickens with distance.
namespace UnityEngine
{
	public enum FogMode
	{
		Linear = 1,
		ExponentialSquared = 3
	}
}
