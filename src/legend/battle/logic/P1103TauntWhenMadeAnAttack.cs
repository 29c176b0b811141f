/*
 * After the holder hits a non-teammate, the target gets a Taunt buff carrying buffRangeValue. Hits
 * on teammates give nothing.
 */
namespace legend.battle.logic
{
	public class P1103TauntWhenMadeAnAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!whoIsAttacked.IsSameTeam(buffReceiver))
			{
				PassiveHelper.Give(this, BuffType.Taunt, whoIsAttacked, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
