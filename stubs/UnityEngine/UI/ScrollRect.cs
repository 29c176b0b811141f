// Stand-in for the Unity engine: UI ScrollRect; keeps its scroll position, fires onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IDragHandler
	{
		private Vector2 m_Normalized = new Vector2(0f, 1f);

		public RectTransform content;

		public RectTransform viewport;

		public bool horizontal = true;

		public bool vertical = true;

		public ScrollRectEvent onValueChanged = new ScrollRectEvent();

		public Vector2 normalizedPosition
		{
			get { return m_Normalized; }
			set
			{
				m_Normalized = value;
				onValueChanged.Invoke(value);
			}
		}

		public float horizontalNormalizedPosition
		{
			get { return m_Normalized.x; }
			set { normalizedPosition = new Vector2(value, m_Normalized.y); }
		}

		/// <summary>
		/// A drag moves the content by the drag's delta over the viewport's size.
		/// </summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			RectTransform view = viewport != null ? viewport : (RectTransform)transform;
			Vector2 size = view.rect.size;
			Vector2 p = m_Normalized;
			if (horizontal && size.x > 0f)
			{
				p.x = Mathf.Clamp01(p.x - eventData.delta.x / size.x);
			}
			if (vertical && size.y > 0f)
			{
				p.y = Mathf.Clamp01(p.y - eventData.delta.y / size.y);
			}
			normalizedPosition = p;
		}

		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2>
		{
		}
	}
}
