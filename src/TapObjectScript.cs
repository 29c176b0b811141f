using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// A tappable object of a 3D scene (a town building): a tap goes to its listeners. While a tutorial
/// blocks taps, only the object the tutorial points at (the one with onTutorialTap) takes one.
/// </summary>
public class TapObjectScript : MonoBehaviour, IPointerClickHandler
{
	public static bool TutorialBlock;

	public UnityAction onTutorialTap;

	private readonly List<ITapObjectListener> m_Listeners = new List<ITapObjectListener>();

	public void AddListener(ITapObjectListener listener)
	{
		m_Listeners.Add(listener);
	}

	public void RemoveListener(ITapObjectListener listener)
	{
		m_Listeners.Remove(listener);
	}

	public bool IsThisBuildingTag(string buildingTag)
	{
		return gameObject.CompareTag(buildingTag);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!enabled || (TutorialBlock && onTutorialTap == null))
		{
			return;
		}
		if (onTutorialTap != null)
		{
			onTutorialTap();
		}
		foreach (ITapObjectListener listener in m_Listeners.ToArray())
		{
			listener.OnTapObject(this);
		}
	}
}
