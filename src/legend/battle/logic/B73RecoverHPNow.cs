/*
 * Uses Buff's base hooks unchanged; its type row picks trigger and attribute.
 */
namespace legend.battle.logic
{
	public class B73RecoverHPNow : Buff
	{
	}
}
