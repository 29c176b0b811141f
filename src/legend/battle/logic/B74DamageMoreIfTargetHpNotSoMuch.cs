/*
 * Declares no members; Buff's defaults and its table row govern it.
 */
namespace legend.battle.logic
{
	public class B74DamageMoreIfTargetHpNotSoMuch : Buff
	{
	}
}
