/*
 * When an ally is killed, a living owner recovers buffRangeValue MP and shows the amount RecoverMP
 * returns.
 */
namespace legend.battle.logic
{
	public class P1116RecoverMPWhenAllyBeKilled : Buff
	{
		public override void DoWhenAlliesBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (buffReceiver.IsDead)
			{
				return;
			}
			int mp = buffReceiver.RecoverMP(buffRangeValue);
			PassiveHelper.Show(this, buffReceiver, mp, "+", cr, ar, turn);
		}
	}
}
