// Stand-in for the Unity engine: Sprite asset (nothing is drawn).
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public Texture2D texture { get; internal set; }

		public Rect rect { get; internal set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}
}
