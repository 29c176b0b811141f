/*
 * Base Buff behavior only, configured by the buff type table row.
 */
namespace legend.battle.logic
{
	public class B89AttackerPhysicalDamageAdded : Buff
	{
	}
}
