/*
 * Whenever its owner's abnormal statuses are gone, gives it an attack-up of buffRangeValue
 * percent.
 */
namespace legend.battle.logic
{
	public class P1162AttackUpWhenAbnormalsGone : Buff
	{
		public override void DoWhenAbnormalsGone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.AttUpPercent, buffReceiver, buffRangeValue, cr, ar, turn);
		}
	}
}
