// Stand-in for the Unity engine: UI Image; keeps its sprite and fill, draws nothing.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }

		public Sprite overrideSprite { get; set; }

		public Type type;

		public float fillAmount = 1f;

		public FillMethod fillMethod;

		public int fillOrigin;

		public bool fillClockwise = true;

		public bool preserveAspect;

		public enum Type
		{
			Simple,
			Sliced,
			Tiled,
			Filled
		}

		public enum FillMethod
		{
			Horizontal,
			Vertical,
			Radial90,
			Radial180,
			Radial360
		}
	}
}
