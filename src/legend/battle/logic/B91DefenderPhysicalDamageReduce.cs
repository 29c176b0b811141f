/*
 * Behaves exactly as a plain Buff of its type row would.
 */
namespace legend.battle.logic
{
	public class B91DefenderPhysicalDamageReduce : Buff
	{
	}
}
