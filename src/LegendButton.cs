using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button that can be shown greyed out (and then does not react) or normal.
/// </summary>
public class LegendButton : Button
{
	public void SetGrey()
	{
		interactable = false;
	}

	public void SetNormal()
	{
		interactable = true;
	}
}
