/*
 * Its effect comes entirely from Buff's defaults and type table.
 */
namespace legend.battle.logic
{
	public class B93AttackerPhysicalDamageLess : Buff
	{
	}
}
