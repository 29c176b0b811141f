/*
 * When an enemy hits its owner, gives that attacker a LessMpRecover buff of buffRangeValue.
 */
namespace legend.battle.logic
{
	public class P1178ColdTheEnemyWhenBeHit : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!whoIsAttacking.IsSameTeam(buffReceiver))
			{
				PassiveHelper.Give(this, BuffType.LessMpRecover, whoIsAttacking, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
