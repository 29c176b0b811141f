using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using LitJson;
using static g.txt.TXTFactory;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	/// <summary>
	/// The remote config (image and link addresses, "showlog"), downloaded once at start; it outlives Clear.
	/// </summary>
	public JsonData GetImageUrlJason;

	/// <summary>
	/// Record ids of the equipment the forge made, the newest last.
	/// </summary>
	public List<int> NewEquipmentIdList = new List<int>();

	public int money
	{
		get { return Player.goldCoin; }
	}

	public static GameData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameData();
		}
		return s_Instance;
	}

	/// <summary>
	/// Forgets the player of the session that ends.
	/// </summary>
	public void Clear()
	{
		Player = null;
	}

	/// <summary>
	/// Merges a partial player from a reply; an item whose count fell to 0 is gone.
	/// </summary>
	public void PlayerReplace2(PPlayer p)
	{
		Player.Replace2(p);
		Player.items.RemoveAll(item => item.num <= 0);
	}

	public BaseTxtItemData GetItemData(int id)
	{
		PItem pItem = Player.items.Find(item => item.id == id);
		return pItem == null ? null : BaseTxtItemData.Create(pItem);
	}

	public List<BaseTxtItemData> GetItemDataByTemplateId(int templateId)
	{
		return BaseTxtItemData.Create(Player.items.FindAll(item => item.itemId == templateId));
	}

	public int GetItemTotalByTemplateId(int templateId)
	{
		int total = 0;
		foreach (PItem item in Player.items)
		{
			if (item.itemId == templateId)
			{
				total += item.num;
			}
		}
		return total;
	}

	public List<EquipmentData> GetEquipmentDataList()
	{
		List<EquipmentData> list = new List<EquipmentData>();
		foreach (BaseTxtItemData itemData in BaseTxtItemData.Create(Player.items))
		{
			if (itemData is EquipmentData)
			{
				list.Add((EquipmentData)itemData);
			}
		}
		return list;
	}

	public List<NormalItemData> GetNormalItemDataList()
	{
		List<NormalItemData> list = new List<NormalItemData>();
		foreach (BaseTxtItemData itemData in BaseTxtItemData.Create(Player.items))
		{
			if (itemData is NormalItemData)
			{
				list.Add((NormalItemData)itemData);
			}
		}
		return list;
	}

	/// <summary>
	/// The normal items a shop buys back (a sell price above 0).
	/// </summary>
	public List<NormalItemData> GetOnSaleNormalItemDataList()
	{
		return GetNormalItemDataList().FindAll(item => item.sellGold > 0);
	}

	/// <summary>
	/// Takes n of the item's stack locally (the tutorials' forging without the server).
	/// </summary>
	public void ReduceNormalItemCount(BaseTxtItemData itemData, int n)
	{
		itemData.PItem.num -= n;
		Player.items.RemoveAll(item => item.num <= 0);
	}

	/// <summary>
	/// The highest level group the player has cleared, 0 before any.
	/// </summary>
	public int GetMaxClearLevelID()
	{
		int max = 0;
		if (Player.levels != null)
		{
			foreach (PLevel level in Player.levels)
			{
				if (level.groupId > max)
				{
					max = level.groupId;
				}
			}
		}
		return max;
	}

	/// <summary>
	/// The 0-based index, in table order, of the chapter that holds the level.
	/// </summary>
	public int GetChapterIndex(int levelId)
	{
		int index = 0;
		foreach (TXTchapter chapter in ChapterReader.GetInstance().GetTableDic().Values)
		{
			if (ChapterLevels(chapter).Contains(levelId))
			{
				return index;
			}
			index++;
		}
		return -1;
	}

	/// <summary>
	/// The 1-based place of the level in its chapter.
	/// </summary>
	public int GetLevelIndex(int levelId)
	{
		foreach (TXTchapter chapter in ChapterReader.GetInstance().GetTableDic().Values)
		{
			int index = ChapterLevels(chapter).IndexOf(levelId);
			if (index >= 0)
			{
				return index + 1;
			}
		}
		return 0;
	}

	private static List<int> ChapterLevels(TXTchapter c)
	{
		return new List<int> { c.level_1, c.level_2, c.level_3, c.level_4, c.level_5, c.level_6, c.level_7, c.level_8, c.level_9, c.level_10 };
	}
}
