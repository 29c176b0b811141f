// Stand-in for the Unity engine: Selectable, the base of the UI's controls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		[SerializeField]
		private bool m_Interactable = true;

		public Transition transition = Transition.ColorTint;

		public Graphic targetGraphic;

		public SpriteState spriteState;

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		/// <summary>
		/// The target graphic, which a control made with an Image of its own targets by default.
		/// </summary>
		public Image image
		{
			get { return (targetGraphic != null ? targetGraphic : GetComponent<Graphic>()) as Image; }
		}

		public virtual bool IsInteractable()
		{
			if (!m_Interactable)
			{
				return false;
			}
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
				{
					if (g.enabled && !g.interactable)
					{
						return false;
					}
					if (g.ignoreParentGroups)
					{
						return true;
					}
				}
			}
			return true;
		}

		public enum Transition
		{
			None,
			ColorTint
		}
	}
}
