using System.Collections.Generic;
using Libra.Unity.UI;
using static g.txt.TXTFactory;

/// <summary>
/// What a gift hands out: its items and its gold.
/// </summary>
public class GiftData
{
	public List<IItemData> itemDataList = new List<IItemData>();

	/// <summary>
	/// From a gift row: items written "id:n,id:n", then the gold.
	/// </summary>
	public GiftData(TXTgift gift)
	{
		foreach (string entry in gift.items.Split(','))
		{
			string[] idNum = entry.Split(':');
			if (idNum.Length == 2)
			{
				itemDataList.Add(BaseTxtItemData.Create(int.Parse(idNum[0]), int.Parse(idNum[1])));
			}
		}
		if (gift.gold > 0)
		{
			itemDataList.Add(new MoneyData(gift.gold));
		}
	}

	public List<IconView> BuildDataIconList()
	{
		return LegendItemIcon.Create(itemDataList, false);
	}
}
