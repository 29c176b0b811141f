// Stand-in for the Unity engine: UI Image; keeps its sprite and fill, draws nothing.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }

		public float fillAmount = 1f;
	}
}
