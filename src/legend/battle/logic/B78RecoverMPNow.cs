/*
 * Inherits Buff unchanged; the buff type table decides its effect.
 */
namespace legend.battle.logic
{
	public class B78RecoverMPNow : Buff
	{
	}
}
