// Stand-in for the Unity engine: UI Slider; its value is clamped and fires onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[SerializeField]
		private float m_Value;

		/// <summary>
		/// A plain field here: changing it does not re-clamp the value, unlike Unity's.
		/// </summary>
		public float minValue;

		public float maxValue = 1f;

		public bool wholeNumbers;

		public SliderEvent onValueChanged = new SliderEvent();

		public float value
		{
			get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers)
				{
					v = Mathf.Round(v);
				}
				if (m_Value == v)
				{
					return;
				}
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}

		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}
	}
}
