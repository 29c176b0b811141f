/*
 * Keeps all of Buff's base behavior, driven by its buff type row.
 */
namespace legend.battle.logic
{
	public class B69Invincible : Buff
	{
	}
}
