/*
 * With no overrides, it acts only through Buff's base, table-driven behavior.
 */
namespace legend.battle.logic
{
	public class B61DamageUseAllMp : Buff
	{
	}
}
