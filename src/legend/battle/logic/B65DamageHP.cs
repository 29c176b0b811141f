/*
 * Adds nothing to Buff, so its type table row sets its effect.
 */
namespace legend.battle.logic
{
	public class B65DamageHP : Buff
	{
	}
}
