// Stand-in for the Unity engine: UI Toggle; isOn fires onValueChanged, a group keeps one on.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Toggle : Selectable, IPointerClickHandler
	{
		[SerializeField]
		private bool m_IsOn;

		[SerializeField]
		private ToggleGroup m_Group;

		public Graphic graphic;

		public ToggleEvent onValueChanged = new ToggleEvent();

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				if (m_Group != null)
				{
					m_Group.UnregisterToggle(this);
				}
				m_Group = value;
				if (value != null)
				{
					value.RegisterToggle(this);
					if (m_IsOn)
					{
						value.NotifyToggleOn(this);
					}
				}
			}
		}

		public bool isOn
		{
			get { return m_IsOn; }
			set { Set(value, true); }
		}

		protected virtual void Awake()
		{
			if (m_Group != null)
			{
				m_Group.RegisterToggle(this);
			}
		}

		private void Set(bool value, bool sendCallback)
		{
			if (m_IsOn == value)
			{
				return;
			}
			m_IsOn = value;
			if (m_Group != null && isActiveAndEnabled)
			{
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this);
				}
			}
			if (graphic != null)
			{
				graphic.canvasRenderer.SetAlpha(m_IsOn ? 1f : 0f);
			}
			if (sendCallback)
			{
				onValueChanged.Invoke(m_IsOn);
			}
		}

		/// <summary>
		/// Unity flips a toggle only on a left-button click, but this stub ignores eventData, so
		/// any pointer click flips isOn.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable())
			{
				isOn = !isOn;
			}
		}

		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}
	}
}
