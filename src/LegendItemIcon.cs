using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.UI;

/// <summary>
/// An item's icon: its name on the cell's "Name" child (only what the shops use so far).
/// </summary>
public class LegendItemIcon : IconView
{
	public LegendItemIcon(BaseTxtItemData itemData)
	{
		obj = itemData;
	}

	public override void OnView()
	{
		comIcon.transform.Find("Name").GetComponent<Text>().text = ((BaseTxtItemData)obj).name;
	}

	public static IconView Create(BaseTxtItemData itemData)
	{
		return new LegendItemIcon(itemData);
	}

	public static List<IconView> Create(List<BaseTxtItemData> itemList)
	{
		return itemList.ConvertAll(item => (IconView)new LegendItemIcon(item));
	}
}
