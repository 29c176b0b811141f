/*
 * When a buff acts: after an action, before an action, or at turn start.
 */
namespace legend.battle.logic
{
	public enum BuffTimeType
	{
		AfterAction = 0,
		BeforeAction = 1,
		WhenTurnStart = 2
	}
}
