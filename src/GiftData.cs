using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Libra.Unity.UI;
using static g.txt.TXTFactory;

/// <summary>
/// What a gift hands out: its items (and gold), or heroes.
/// </summary>
public class GiftData
{
	public List<IItemData> itemDataList = new List<IItemData>();
	public List<CharacterData> charDataList = new List<CharacterData>();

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

	/// <summary>
	/// From a reply's gifts: each an item template with its count, a hero of that table id, or gold
	/// (template 0).
	/// </summary>
	public GiftData(List<PIdNum> gifts)
	{
		foreach (PIdNum gift in gifts)
		{
			if (gift.id == 0)
			{
				itemDataList.Add(new MoneyData(gift.num));
			}
			else if (ItemReader.GetInstance().GetTable(gift.id) != null)
			{
				itemDataList.Add(BaseTxtItemData.Create(gift.id, gift.num));
			}
			else if (CharacterReader.GetInstance().GetTable(gift.id) != null)
			{
				charDataList.Add(new CharacterData(gift.id, 1, CharacterOwnership.Self));
			}
		}
	}

	public List<IconView> BuildDataIconList()
	{
		List<IconView> list = LegendItemIcon.Create(itemDataList, false);
		list.AddRange(LegendCharIcon.Create(charDataList, false));
		return list;
	}
}
