/*
 * At each turn start, gives one random ally an attack-up of buffRangeValue percent.
 */
namespace legend.battle.logic
{
	public class P1202RandomAllyAttackUpWhenTurnStart : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.AttUpPercent, buffReceiver.GetAllyCharacterRandom(), buffRangeValue, cr, ar, turn);
		}
	}
}
