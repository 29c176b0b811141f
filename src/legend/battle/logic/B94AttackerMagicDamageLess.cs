/*
 * Defines no hooks of its own; Buff's table-driven versions run.
 */
namespace legend.battle.logic
{
	public class B94AttackerMagicDamageLess : Buff
	{
	}
}
