/*
 * When its owner hits a character outside its own team, gives that target a WeakenHeal buff of
 * buffRangeValue.
 */
namespace legend.battle.logic
{
	public class P1107WeakenHealAfterAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!whoIsAttacked.IsSameTeam(buffReceiver))
			{
				PassiveHelper.Give(this, BuffType.WeakenHeal, whoIsAttacked, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
