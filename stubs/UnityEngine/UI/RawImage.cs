// Stand-in for the Unity engine: UI RawImage; keeps its texture, draws nothing.
namespace UnityEngine.UI
{
	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}
}
