/*
 * Adds nothing to Buff; all its behavior is inherited from Buff.
 */
namespace legend.battle.logic
{
	public class B21CriticalUp : Buff
	{
	}
}
