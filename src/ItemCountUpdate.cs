using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// Writes each item icon's count on its "Count" child.
/// </summary>
public class ItemCountUpdate : ComIconLayoutGroup.IUpdateHandler
{
	public void UpdateIconView(Dictionary<IconView, ComIcon> dic)
	{
		foreach (KeyValuePair<IconView, ComIcon> pair in dic)
		{
			pair.Value.transform.Find("Count").GetComponent<Text>().text = "x" + ((IItemData)pair.Key.obj).GetCount();
		}
	}
}
