// Stand-in for the Unity engine: UI Dropdown; its options and chosen value, which fires onValueChanged.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>
	/// Holds options and a chosen index kept within them; a change updates the caption text and
	/// fires onValueChanged.
	/// </summary>
	public class Dropdown : Selectable
	{
		[SerializeField]
		private int m_Value;

		public Text captionText;

		public List<OptionData> options = new List<OptionData>();

		public DropdownEvent onValueChanged = new DropdownEvent();

		public int value
		{
			get { return m_Value; }
			set
			{
				int v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1);
				if (m_Value == v)
				{
					return;
				}
				m_Value = v;
				RefreshShownValue();
				onValueChanged.Invoke(v);
			}
		}

		public void RefreshShownValue()
		{
			if (captionText != null)
			{
				captionText.text = m_Value < options.Count ? options[m_Value].text : "";
			}
		}

		[Serializable]
		public class OptionData
		{
			public string text;

			public OptionData()
			{
			}

			public OptionData(string text)
			{
				this.text = text;
			}
		}

		[Serializable]
		public class DropdownEvent : UnityEvent<int>
		{
		}
	}
}
