using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Calls back once when its object is held down for LONG_TOUCH_SECONDS; letting go or sliding off
/// before that is an ordinary tap.
/// </summary>
public class ComLongTouchScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	public const float LONG_TOUCH_SECONDS = 0.5f;

	private Action<GameObject> m_OnLongTouch;
	private float m_DownTime = -1f;

	/// <summary>
	/// Sets the object's long-press handler, replacing any earlier one.
	/// </summary>
	public static void Setup(GameObject go, Action<GameObject> onLongTouch)
	{
		ComLongTouchScript script = go.GetComponent<ComLongTouchScript>();
		if (script == null)
		{
			script = go.AddComponent<ComLongTouchScript>();
		}
		script.m_OnLongTouch = onLongTouch;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		m_DownTime = Time.time;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		m_DownTime = -1f;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		m_DownTime = -1f;
	}

	void Update()
	{
		if (m_DownTime >= 0f && Time.time - m_DownTime >= LONG_TOUCH_SECONDS)
		{
			m_DownTime = -1f;
			m_OnLongTouch(gameObject);
		}
	}
}
