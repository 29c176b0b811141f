/// <summary>
/// Item kind, as the item table's type column holds it; 1 to 4 are the equipment slots.
/// </summary>
public enum ConstantItemType
{
	Weapon = 1,
	Helmet = 2,
	Armor = 3,
	Accessory = 4,
	The5Equip = 5,
	Transfer_Material = 6,
	Equipment_Upgrade_Material = 7,
	Character_Pieces = 8
}
