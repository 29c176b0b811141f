/*
 * Nothing overridden, so the type table row drives Buff's base hooks.
 */
namespace legend.battle.logic
{
	public class B92DefenderMagicDamageReduce : Buff
	{
	}
}
