/*
 * An empty Buff subclass; Buff alone supplies all its behavior.
 */
namespace legend.battle.logic
{
	public class B24RecoveryUp : Buff
	{
	}
}
