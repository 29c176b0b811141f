/*
 * On each hit, drains the passive's amount of the target's max MP into its owner and shows the
 * amount DrainMPFrom returns.
 */
namespace legend.battle.logic
{
	public class P1169DrainMpWhenAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			int mp = buffReceiver.DrainMPFrom(whoIsAttacked, PassiveHelper.Amount(whoIsAttacked.cAttribute.value[CharAttrType.MaxMP], this));
			PassiveHelper.Show(this, buffReceiver, mp, "+", cr, ar, turn);
		}
	}
}
