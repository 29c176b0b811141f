/*
 * Appearance kinds; Common, value 0, is the only one declared.
 */
namespace legend.battle.logic
{
	public enum AppearType
	{
		Common = 0
	}
}
