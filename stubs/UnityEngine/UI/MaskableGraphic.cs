// Stand-in for the Unity engine: a Graphic that a Mask can clip.
namespace UnityEngine.UI
{
	public abstract class MaskableGraphic : Graphic
	{
		public bool maskable = true;
	}
}
