// Stand-in for the Unity engine: an event-system handler interface.
namespace UnityEngine.EventSystems
{
	public interface IDropHandler : IEventSystemHandler
	{
		void OnDrop(PointerEventData eventData);
	}
}
