/*
 * Which table a character's stats come from: character, enemy or challenge.
 */
namespace legend.battle.logic
{
	public enum CharacterTableType
	{
		Character = 0,
		Enemy = 1,
		Challenge = 2
	}
}
