/// <summary>
/// Equipment by rarity, by level or by part.
/// </summary>
public class EquipmentSort : BagSort
{
	public enum SortType
	{
		Rare,
		Lv,
		Part
	}

	public override int sortTypeCount
	{
		get { return 3; }
	}

	/// <summary>
	/// Localizes a key formed by appending sortType to UI_SORT_EQU_.
	/// </summary>
	public override string sortTypeName
	{
		get { return LocalizationManager.GetInstance().GetString("${UI_SORT_EQU_" + sortType + "}"); }
	}

	/// <summary>
	/// Lv puts higher levels first, Part orders by ascending item type (Weapon 1 before Helmet 2);
	/// equal values and Rare fall through to the base comparison.
	/// </summary>
	protected override int Compare(BaseTxtItemData a, BaseTxtItemData b)
	{
		EquipmentData ea = (EquipmentData)a;
		EquipmentData eb = (EquipmentData)b;
		if ((SortType)sortType == SortType.Lv && ea.lv != eb.lv)
		{
			return eb.lv.CompareTo(ea.lv);
		}
		if ((SortType)sortType == SortType.Part && ea.itemType != eb.itemType)
		{
			return ea.itemType.CompareTo(eb.itemType);
		}
		return base.Compare(a, b);
	}
}
