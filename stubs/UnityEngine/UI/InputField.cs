// Stand-in for the Unity engine: UI InputField; the host's typed text sets it.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	/// <summary>
	/// Text is cut to characterLimit; a change copies it to textComponent and fires onValueChanged.
	/// </summary>
	public class InputField : Selectable
	{
		[SerializeField]
		protected string m_Text = "";

		public Text textComponent;

		public int characterLimit;

		public OnChangeEvent onValueChanged = new OnChangeEvent();

		public SubmitEvent onEndEdit = new SubmitEvent();

		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit)
				{
					v = v.Substring(0, characterLimit);
				}
				if (m_Text == v)
				{
					return;
				}
				m_Text = v;
				if (textComponent != null)
				{
					textComponent.text = v;
				}
				onValueChanged.Invoke(v);
			}
		}

		[Serializable]
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		[Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}
	}
}
