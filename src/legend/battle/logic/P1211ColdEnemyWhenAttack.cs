/*
 * Gives cold (LessMpRecover, at the range value) to each enemy its owner hits; hits on same-team
 * characters give nothing.
 */
namespace legend.battle.logic
{
	public class P1211ColdEnemyWhenAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!whoIsAttacked.IsSameTeam(buffReceiver))
			{
				PassiveHelper.Give(this, BuffType.LessMpRecover, whoIsAttacked, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
