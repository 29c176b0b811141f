/*
 * Body is empty, so Buff's base methods and type row apply.
 */
namespace legend.battle.logic
{
	public class B80WeakenHeal : Buff
	{
	}
}
