/*
 * When its owner is hit by a single-target action, gives a random ally an attack-up of
 * buffRangeValue percent.
 */
namespace legend.battle.logic
{
	public class P1159RandomAllyAttackUpWhenBeSingleAttacked : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (PassiveHelper.IsSingleTarget(ar))
			{
				PassiveHelper.Give(this, BuffType.AttUpPercent, buffReceiver.GetAllyCharacterRandom(), buffRangeValue, cr, ar, turn);
			}
		}
	}
}
