// Stand-in for the Unity engine: the pointer and drag handler interfaces of the event system.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler
	{
	}
}
