// Stand-in for the Unity engine: Graphic, the base of the UI's drawn parts; keeps its colour and
// material, draws nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField]
		private Color m_Color = Color.white;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual Material material { get; set; }

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		public CanvasRenderer canvasRenderer
		{
			get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
		}

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			canvasRenderer.SetAlpha(alpha);
		}

		public virtual void SetMaterialDirty()
		{
		}

		public virtual void SetNativeSize()
		{
		}
	}
}
