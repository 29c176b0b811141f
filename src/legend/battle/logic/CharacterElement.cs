/*
 * Element of a character; NONE is the last value, 6.
 */
namespace legend.battle.logic
{
	public enum CharacterElement
	{
		FIRE = 0,
		WATER = 1,
		EARTH = 2,
		AIR = 3,
		LIGHT = 4,
		DARKNESS = 5,
		NONE = 6
	}
}
