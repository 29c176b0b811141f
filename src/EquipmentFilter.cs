/*
 * Bag filter that picks out equipment of one part; with All selected it filters out nothing.
 */
using Libra.Unity.UI;

/// <summary>
/// Shows the equipment of one part in the bag.
/// </summary>
public class EquipmentFilter : ComIconLayoutGroup.IFilterHandler
{
	public enum FilterType
	{
		All,
		Helmet,
		Weapon,
		Armor,
		Accessory
	}

	/// <summary>
	/// Starts as All, so nothing is filtered until SetFilter is called.
	/// </summary>
	private FilterType m_Filter;

	public void SetFilter(FilterType filter)
	{
		m_Filter = filter;
	}

	/// <summary>
	/// True for items not of the selected part; obj must be a BaseTxtItemData or the cast throws.
	/// </summary>
	public bool IsFilter(IconView iconView)
	{
		ConstantItemType type = ((BaseTxtItemData)iconView.obj).itemType;
		switch (m_Filter)
		{
		case FilterType.Helmet:
			return type != ConstantItemType.Helmet;
		case FilterType.Weapon:
			return type != ConstantItemType.Weapon;
		case FilterType.Armor:
			return type != ConstantItemType.Armor;
		case FilterType.Accessory:
			return type != ConstantItemType.Accessory;
		}
		return false;
	}
}
