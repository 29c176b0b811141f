using System.Collections.Generic;
using Libra.Unity.UI;

/// <summary>
/// An item's icon: its name and count (gold and awaken stones show their amount).
/// </summary>
public class LegendItemIcon : IconView
{
	public bool enableLongTouchForDetail;

	public LegendItemIcon(IItemData itemData, bool enableLongTouch)
	{
		obj = itemData;
		enableLongTouchForDetail = enableLongTouch;
	}

	public static IconView Create(IItemData itemData, bool enableLongTouch = true)
	{
		return new LegendItemIcon(itemData, enableLongTouch);
	}

	public static List<IconView> Create<T>(IEnumerable<T> list, bool enableLongTouch = true) where T : IItemData
	{
		List<IconView> views = new List<IconView>();
		foreach (T itemData in list)
		{
			views.Add(Create(itemData, enableLongTouch));
		}
		return views;
	}

	public override void OnView()
	{
		string name;
		if (obj is BaseTxtItemData)
		{
			name = ((BaseTxtItemData)obj).name;
		}
		else if (obj is MoneyData)
		{
			name = LocalizationManager.GetInstance().GetString("${UI_ITEM_GOLD}");
		}
		else
		{
			name = LocalizationManager.GetInstance().GetString("${ITEM_NAME_16001}");
		}
		LegendCharIcon.SetText(comIcon, "Name", name);
	}
}
