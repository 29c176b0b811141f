// Stand-in for the Unity engine: a Graphic that a mask can clip.
namespace UnityEngine.UI
{
	public abstract class MaskableGraphic : Graphic
	{
	}
}
