// Stand-in for the Unity engine: SpriteState, the sprites of a control's states.
namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite highlightedSprite;

		public Sprite pressedSprite;

		public Sprite disabledSprite;
	}
}
