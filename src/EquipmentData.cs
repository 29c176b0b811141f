using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class EquipmentData : BaseTxtItemData
{
	/// <summary>
	/// Raid gear has this many sub ability slots; those past its unlocked abilities are locked.
	/// </summary>
	public const int SubAbilitySlots = 4;

	public class SubAbilityData
	{
		public bool isLock;
		public ConstantAbility ability;
		public int value;
	}

	public EquipmentData(PItem pItem) : base(pItem)
	{
	}

	public int lv
	{
		get { return PItem.lv; }
	}

	/// <summary>
	/// The hero wearing it, or null.
	/// </summary>
	public CharacterData owner
	{
		get
		{
			foreach (CharacterData charData in GameData.GetInstance().GetCharacterList())
			{
				if (charData.PCharacter.equipment1 == id)
				{
					return charData;
				}
			}
			return null;
		}
	}

	public List<SubAbilityData> subAbility
	{
		get
		{
			List<SubAbilityData> list = new List<SubAbilityData>();
			if (itemType != ConstantItemType.The5Equip)
			{
				return list;
			}
			string[] values = string.IsNullOrEmpty(PItem.secondary) ? new string[0] : PItem.secondary.Split(',');
			for (int i = 0; i < SubAbilitySlots; i++)
			{
				SubAbilityData data = new SubAbilityData();
				data.isLock = i >= values.Length;
				if (!data.isLock)
				{
					string[] pair = values[i].Split(':');
					data.ability = (ConstantAbility)int.Parse(pair[0]);
					data.value = int.Parse(pair[1]);
				}
				list.Add(data);
			}
			return list;
		}
	}

	/// <summary>
	/// The upgrade experience the materials give, each unit its table exp.
	/// </summary>
	public static int CalUpgradeExp(List<BaseTxtItemData> materialList)
	{
		int exp = 0;
		foreach (BaseTxtItemData material in materialList)
		{
			exp += material.exp * material.GetCount();
		}
		return exp;
	}

	/// <summary>
	/// A hero can put it on unless it already wears it.
	/// </summary>
	public bool IsCanEquip(CharacterData charData)
	{
		return charData.PCharacter.equipment1 != id;
	}

	/// <summary>
	/// Takes up the player's current record of this item after a reply replaced it.
	/// </summary>
	public void RefreshValue()
	{
		PItem current = GameData.GetInstance().Player.items.Find(item => item.id == id);
		if (current != null)
		{
			PItem = current;
		}
	}
}
