using UnityEngine;

/// <summary>
/// The sub panels of a screen, one shown at a time.
/// </summary>
public class PanelManager : MonoBehaviour
{
	public void CloseCurrent()
	{
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
	}
}
