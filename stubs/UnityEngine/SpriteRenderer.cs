// Stand-in for the Unity engine: SpriteRenderer; keeps its sprite and colour.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		public Color color = Color.white;
	}
}
