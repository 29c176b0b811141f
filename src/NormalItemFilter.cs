/*
 * Tests bag icons against the kind set by SetFilter: IsFilter returns true for an item outside
 * that kind and false for one in it, so All matches every item.
 */
using Libra.Unity.UI;

/// <summary>
/// Shows the normal items of one kind in the bag.
/// </summary>
public class NormalItemFilter : ComIconLayoutGroup.IFilterHandler
{
	public enum FilterType
	{
		All,
		Transfer,
		EquipmentUpgrade,
		Others,
		CharPieces
	}

	private FilterType m_Filter;

	public void SetFilter(FilterType filter)
	{
		m_Filter = filter;
	}

	public bool IsFilter(IconView iconView)
	{
		ConstantItemType type = ((BaseTxtItemData)iconView.obj).itemType;
		switch (m_Filter)
		{
		case FilterType.Transfer:
			return type != ConstantItemType.Transfer_Material;
		case FilterType.EquipmentUpgrade:
			return type != ConstantItemType.Equipment_Upgrade_Material;
		case FilterType.CharPieces:
			return type != ConstantItemType.Character_Pieces;
		case FilterType.Others:
			// Others takes the rest, rejecting the three types the other kinds claim.
			return type == ConstantItemType.Transfer_Material || type == ConstantItemType.Equipment_Upgrade_Material || type == ConstantItemType.Character_Pieces;
		}
		return false;
	}
}
