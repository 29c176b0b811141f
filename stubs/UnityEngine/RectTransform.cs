// Stand-in for the Unity engine: RectTransform, the UI rectangle (anchors, pivot, size); layout is
// kept as values, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps anchors, pivot and size as plain values; rect and the offsets use sizeDelta and pivot
	/// only, unlike Unity, where spread anchors also count.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);

		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		public Vector2 sizeDelta = new Vector2(100f, 100f);

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Rect rect
		{
			get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
			set
			{
				Vector2 max = offsetMax;
				sizeDelta = max - value;
				anchoredPosition = value + Vector2.Scale(sizeDelta, pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
			set
			{
				Vector2 min = offsetMin;
				sizeDelta = value - min;
				anchoredPosition = min + Vector2.Scale(sizeDelta, pivot);
			}
		}

		internal void CopyRectTo(RectTransform to)
		{
			to.anchorMin = anchorMin;
			to.anchorMax = anchorMax;
			to.pivot = pivot;
			to.sizeDelta = sizeDelta;
		}
	}
}
