// Stand-in for the Unity engine: the event system; the host's input reaches the UI through Host.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		private static EventSystem s_Current;

		public static EventSystem current
		{
			get { return s_Current; }
		}

		protected virtual void OnEnable()
		{
			s_Current = this;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return false;
		}
	}
}
