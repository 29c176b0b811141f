// Stand-in for the Unity engine: the event system; the host's input reaches the UI through Host.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		private static EventSystem s_Current;

		public static EventSystem current
		{
			get { return s_Current; }
			set { s_Current = value; }
		}

		public GameObject currentSelectedGameObject { get; private set; }

		public bool sendNavigationEvents = true;

		public int pixelDragThreshold = 5;

		protected virtual void OnEnable()
		{
			s_Current = this;
		}

		public void SetSelectedGameObject(GameObject selected)
		{
			currentSelectedGameObject = selected;
		}

		public bool IsPointerOverGameObject()
		{
			return false;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return false;
		}
	}
}
