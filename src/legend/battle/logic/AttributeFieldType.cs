/*
 * Names five stat fields by number, with None as zero.
 */
namespace legend.battle.logic
{
	public enum AttributeFieldType
	{
		None = 0,
		PhysicalAttack = 1,
		PhysicalDefence = 2,
		MagicAttack = 3,
		MagicDefence = 4,
		Speed = 5
	}
}
