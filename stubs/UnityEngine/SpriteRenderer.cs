// Stand-in for the Unity engine: SpriteRenderer; keeps its sprite.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
