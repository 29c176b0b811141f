// Stand-in for the Unity engine: the UI outline effect.
namespace UnityEngine.UI
{
	public class Outline : Shadow
	{
	}
}
