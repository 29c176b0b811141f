/*
 * Ability category: None is 0, and four kinds are numbered 1 to 4.
 */
namespace legend.battle.logic
{
	public enum ConstantCharacterAbilityType
	{
		None = 0,
		Atk = 1,
		Def = 2,
		Mag = 3,
		Sup = 4
	}
}
