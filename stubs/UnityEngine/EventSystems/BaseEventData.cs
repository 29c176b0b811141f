// Stand-in for the Unity engine: data of an event-system event.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
			currentInputModule = eventSystem;
		}

		public EventSystem currentInputModule { get; private set; }

		public GameObject selectedObject { get; set; }

		public bool used { get; private set; }

		public void Use()
		{
			used = true;
		}
	}
}
