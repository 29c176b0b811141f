// Stand-in for the Unity engine: the base of the UI's layout groups; keeps its settings.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class LayoutGroup : UIBehaviour
	{
		public TextAnchor childAlignment;
	}
}
