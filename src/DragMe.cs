using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// An icon slot that takes another icon dropped onto it: onDrop gets the dropped object.
/// </summary>
public class DragMe : MonoBehaviour, IDropHandler
{
	public UnityAction<GameObject> onDrop;

	public void OnDrop(PointerEventData eventData)
	{
		if (onDrop != null && eventData.pointerDrag != null)
		{
			onDrop(eventData.pointerDrag);
		}
	}
}
