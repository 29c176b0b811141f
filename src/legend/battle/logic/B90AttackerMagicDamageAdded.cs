/*
 * Empty subclass, so Buff's table-driven defaults are all it does.
 */
namespace legend.battle.logic
{
	public class B90AttackerMagicDamageAdded : Buff
	{
	}
}
