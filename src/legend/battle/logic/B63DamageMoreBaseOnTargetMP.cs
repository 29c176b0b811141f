/*
 * Overrides nothing, so Buff's table-driven base methods decide its effect.
 */
namespace legend.battle.logic
{
	public class B63DamageMoreBaseOnTargetMP : Buff
	{
	}
}
