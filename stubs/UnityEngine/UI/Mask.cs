// Stand-in for the Unity engine: UI Mask; clips nothing, since nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Mask : UIBehaviour
	{
		public bool showMaskGraphic = true;
	}
}
