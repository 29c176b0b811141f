/*
 * What sets a buff off: nothing, at once, each turn, being hit, or a kill.
 */
namespace legend.battle.logic
{
	public enum BuffTriggerType
	{
		NoTrigger = 0,
		Instant = 1,
		EveryTurn = 2,
		WhenBeHit = 3,
		WhenKillSomeOne = 4
	}
}
