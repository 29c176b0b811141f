/*
 * Three animation kinds for a target, numbered 0 to 2.
 */
namespace legend.battle.logic
{
	public enum TargetAniType
	{
		None = 0,
		Beaten = 1,
		Healed = 2
	}
}
