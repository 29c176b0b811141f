/*
 * Who a character belongs to, including three arena roles.
 */
namespace legend.battle.logic
{
	public enum CharacterOwnership
	{
		Self = 0,
		Sixman = 1,
		ArenaRepAtk = 2,
		ArenaRepDef = 3,
		ArenaOpponent = 4
	}
}
