/*
 * Same code as Buff; its row in the buff type table shapes it.
 */
namespace legend.battle.logic
{
	public class B95DefenderPhysicalDamagedMore : Buff
	{
	}
}
