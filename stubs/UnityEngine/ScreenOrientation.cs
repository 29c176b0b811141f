// Stand-in for the Unity engine: ScreenOrientation.
namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		AutoRotation,
		Landscape = 3
	}
}
