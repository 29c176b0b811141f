/*
 * Declares no members, so it keeps every hook as Buff defines it.
 */
namespace legend.battle.logic
{
	public class P1189BeMagicalDamagedLess : Buff
	{
	}
}
