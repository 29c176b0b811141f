using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Tells of the pointer going down and up on its object.
/// </summary>
public class EventTriggerClickListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public UnityAction<GameObject> onDown;
	public UnityAction<GameObject> onUp;

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onDown != null)
		{
			onDown(gameObject);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onUp != null)
		{
			onUp(gameObject);
		}
	}
}
