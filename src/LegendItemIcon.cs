/*
 * Draws an item cell by the runtime type of obj. A BaseTxtItemData gets its own sprite and name,
 * plus a count when above one. MoneyData gets the gold sprite, a localized name and its count. Any
 * other IItemData is drawn as awakening stones, with a name only.
 */
using System.Collections.Generic;
using Libra.Unity.UI;

/// <summary>
/// An item in an icon cell: its picture on the cell and its name, with the count of a stack or the gold.
/// </summary>
public class LegendItemIcon : LegendBaseIcon
{
	public bool enableLongTouchForDetail;

	public LegendItemIcon(IItemData itemData, bool enableLongTouch)
	{
		obj = itemData;
		enableLongTouchForDetail = enableLongTouch;
	}

	/// <summary>
	/// Long touch defaults to true here, while LegendCharIcon.Create defaults it to false.
	/// </summary>
	public static IconView Create(IItemData itemData, bool enableLongTouch = true)
	{
		return new LegendItemIcon(itemData, enableLongTouch);
	}

	public static List<IconView> Create<T>(IEnumerable<T> itemList, bool enableLongTouch = true) where T : IItemData
	{
		List<IconView> list = new List<IconView>();
		foreach (T itemData in itemList)
		{
			list.Add(new LegendItemIcon(itemData, enableLongTouch));
		}
		return list;
	}

	public override void OnView()
	{
		BaseTxtItemData itemData = obj as BaseTxtItemData;
		if (itemData != null)
		{
			SetCellImage(itemData.iconSpriteName);
			comIcon.AddSubView("Name", new LegendSubNameIcon(itemData.name));
			// A count of 1 or less adds no number: a stack of 5 shows 5, a single item shows none.
			if (itemData.GetCount() > 1)
			{
				comIcon.AddSubView("num", new LegendSubNumIcon(itemData.GetCount(), "FFFFFFFF"));
			}
		}
		else if (obj is MoneyData)
		{
			SetCellImage("item_gold");
			comIcon.AddSubView("Name", new LegendSubNameIcon(LocalizationManager.GetInstance().GetString("${UI_ITEM_GOLD}")));
			comIcon.AddSubView("num", new LegendSubNumIcon(((MoneyData)obj).GetCount(), "FFFFFFFF"));
		}
		else
		{
			// This branch shows no count, whatever GetCount returns.
			SetCellImage("item_awakenstone");
			comIcon.AddSubView("Name", new LegendSubNameIcon(LocalizationManager.GetInstance().GetString("${ITEM_NAME_16001}")));
		}
	}
}
