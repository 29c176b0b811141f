// Stand-in for the Unity engine: FilterMode.
namespace UnityEngine
{
	public enum FilterMode
	{
		Point,
		Bilinear,
		Trilinear
	}
}
