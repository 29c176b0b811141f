/*
 * After a normal attack (slot 0) hits, this recovers buffRangeValue MP and shows the amount.
 */
namespace legend.battle.logic
{
	public class P1105RecoverMPWhenMadeNormalAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			// doAR limits this to once per ActionResult, even when one action hits several
			// targets.
			if (ar.skill.slotID != 0 || doAR == ar)
			{
				return;
			}
			doAR = ar;
			int mp = buffReceiver.RecoverMP(buffRangeValue);
			PassiveHelper.Show(this, buffReceiver, mp, "+", cr, ar, turn);
		}
	}
}
