using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Makes any GameObject tappable: a tap calls onTap with the object.
/// </summary>
public class ComTapObject : MonoBehaviour, IPointerClickHandler
{
	public Action<GameObject> onTap;

	public static ComTapObject SetupTouch(GameObject go, bool enable)
	{
		ComTapObject com = go.GetComponent<ComTapObject>();
		if (com == null)
		{
			com = go.AddComponent<ComTapObject>();
		}
		com.enabled = enable;
		return com;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (enabled && onTap != null)
		{
			onTap(gameObject);
		}
	}
}
