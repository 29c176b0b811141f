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

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		public Image image
		{
			get { return targetGraphic as Image; }
			set { targetGraphic = value; }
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

		public virtual void Select()
		{
			if (EventSystem.current != null)
			{
				EventSystem.current.SetSelectedGameObject(gameObject);
			}
		}

		public enum Transition
		{
			None,
			ColorTint,
			SpriteSwap,
			Animation
		}
	}
}
