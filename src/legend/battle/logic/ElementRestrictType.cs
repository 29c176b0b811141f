/*
 * Element matchup of an attack: none, restricter, or restricted.
 */
namespace legend.battle.logic
{
	public enum ElementRestrictType
	{
		None = 0,
		Restricter = 1,
		BeRestricted = 2
	}
}
