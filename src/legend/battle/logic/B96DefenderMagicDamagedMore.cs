/*
 * Carries no overrides; Buff's base methods apply, read from the table.
 */
namespace legend.battle.logic
{
	public class B96DefenderMagicDamagedMore : Buff
	{
	}
}
