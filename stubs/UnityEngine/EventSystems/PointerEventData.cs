// Stand-in for the Unity engine: data of a pointer event (the host's click or drag).
namespace UnityEngine.EventSystems
{
	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		public Vector2 delta { get; }

		public GameObject pointerDrag { get; }
	}
}
