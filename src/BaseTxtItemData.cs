using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// An item the player holds (a PItem record) with its item table row.
/// </summary>
public abstract class BaseTxtItemData : IItemData
{
	private PItem m_PItem;
	private TXTitem m_Table;

	/// <summary>
	/// The recipe, for an item the smithy can make.
	/// </summary>
	public MakeUpData makeUpData;

	protected BaseTxtItemData(PItem pItem)
	{
		m_PItem = pItem;
		m_Table = ItemReader.GetInstance().GetTable(pItem.itemId);
	}

	/// <summary>
	/// Equipment (item types Weapon to The5Equip) becomes EquipmentData, anything else NormalItemData.
	/// </summary>
	public static BaseTxtItemData Create(PItem pItem)
	{
		TXTitem table = ItemReader.GetInstance().GetTable(pItem.itemId);
		if (table.type >= (sbyte)ConstantItemType.Weapon && table.type <= (sbyte)ConstantItemType.The5Equip)
		{
			return new EquipmentData(pItem);
		}
		return new NormalItemData(pItem);
	}

	/// <summary>
	/// An item not held by the player: index becomes its record id.
	/// </summary>
	public static BaseTxtItemData Create(int templateId, int count = 1, bool isEquip = false, int index = 0)
	{
		PItem pItem = new PItem();
		pItem.id = index;
		pItem.itemId = templateId;
		pItem.num = count;
		if (isEquip)
		{
			return new EquipmentData(pItem);
		}
		return new NormalItemData(pItem);
	}

	public static List<BaseTxtItemData> Create(List<PItem> pItems)
	{
		return pItems.ConvertAll(Create);
	}

	public static List<BaseTxtItemData> Transfer<T>(List<T> list) where T : BaseTxtItemData
	{
		return list.ConvertAll(item => (BaseTxtItemData)item);
	}

	/// <summary>
	/// Gold paid for selling the item's whole count.
	/// </summary>
	public static int CalPrice(BaseTxtItemData itemData)
	{
		return itemData.m_Table.sell_gold * itemData.GetCount();
	}

	public static int CalPrice(List<BaseTxtItemData> list)
	{
		int price = 0;
		foreach (BaseTxtItemData itemData in list)
		{
			price += CalPrice(itemData);
		}
		return price;
	}

	protected TXTitem table
	{
		get { return m_Table; }
	}

	public PItem PItem
	{
		get { return m_PItem; }
		protected set { m_PItem = value; }
	}

	public int id
	{
		get { return m_PItem.id; }
	}

	public int itemid
	{
		get { return m_PItem.itemId; }
	}

	public string name
	{
		get { return LocalizationManager.GetInstance().GetString(m_Table.name); }
	}

	public string desc
	{
		get { return LocalizationManager.GetInstance().GetString(m_Table.description); }
	}

	public int price
	{
		get { return m_Table.price; }
	}

	public string iconSpriteName
	{
		get { return "item_" + m_Table.icon; }
	}

	/// <summary>
	/// The experience the item gives as an upgrade material.
	/// </summary>
	public int exp
	{
		get { return m_Table.exp; }
	}

	/// <summary>
	/// The levels that drop the item (0: none).
	/// </summary>
	public int[] searchLevelIds
	{
		get { return new int[] { m_Table.search_1, m_Table.search_2, m_Table.search_3, m_Table.search_4, m_Table.search_5, m_Table.search_6 }; }
	}

	public int sellGold
	{
		get { return m_Table.sell_gold; }
	}

	public ConstantItemRare rare
	{
		get { return (ConstantItemRare)m_Table.rare; }
	}

	public ConstantItemType itemType
	{
		get { return (ConstantItemType)m_Table.type; }
	}

	public int GetCount()
	{
		return m_PItem.num;
	}
}
