/*
 * Kind of outcome a buff produced: normal, big shield or summon.
 */
namespace legend.battle.logic
{
	public enum BuffResultType
	{
		Normal = 0,
		BigShield = 1,
		Summon = 2
	}
}
