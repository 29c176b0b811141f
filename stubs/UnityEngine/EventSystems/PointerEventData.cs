// Stand-in for the Unity engine: data of a pointer event (the host's click or drag).
namespace UnityEngine.EventSystems
{
	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		public Vector2 position { get; set; }

		public Vector2 delta { get; set; }

		public Vector2 pressPosition { get; set; }

		public int pointerId { get; set; }

		public int clickCount { get; set; }

		public GameObject pointerPress { get; set; }

		public GameObject pointerEnter { get; set; }

		public GameObject pointerDrag { get; set; }

		public bool dragging { get; set; }

		public InputButton button { get; set; }

		public Camera pressEventCamera { get; set; }

		public Camera enterEventCamera { get; set; }

		public enum InputButton
		{
			Left,
			Right,
			Middle
		}
	}
}
