// Stand-in for the Unity engine: the UI outline effect (nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Outline : UIBehaviour
	{
	}
}
