using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A label; SetLabelCompare shows a cost in red when it is more than the player has.
/// </summary>
public class ComLabel : MonoBehaviour
{
	private static readonly Color k_Lack = new Color(1f, 59f / 255f, 49f / 255f);

	private Text Label
	{
		get { return GetComponentInChildren<Text>(); }
	}

	public void SetLabel(string label)
	{
		Label.text = label;
	}

	public void SetLabel(int value)
	{
		SetLabel(value.ToString());
	}

	public void SetLabelCompare(int value, int have)
	{
		SetLabel(value);
		Label.color = value > have ? k_Lack : Color.white;
	}
}
