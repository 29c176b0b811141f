using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using Libra.Unity.UI;

/// <summary>
/// What a reward gave: each entry an item template with its count, or a hero of that table id.
/// </summary>
public class GiftData
{
	public List<BaseTxtItemData> itemDataList = new List<BaseTxtItemData>();
	public List<CharacterData> charDataList = new List<CharacterData>();

	public GiftData(List<PIdNum> gifts)
	{
		foreach (PIdNum gift in gifts)
		{
			if (ItemReader.GetInstance().GetTable(gift.id) != null)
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
