// Stand-in for the Unity engine: the UI shadow effect; keeps its colour.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Shadow : UIBehaviour
	{
		public Color effectColor = new Color(0f, 0f, 0f, 0.5f);

		public Vector2 effectDistance = new Vector2(1f, -1f);
	}
}
