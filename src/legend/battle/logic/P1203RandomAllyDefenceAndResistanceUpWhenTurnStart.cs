/*
 * At each turn start, gives one randomly picked ally defence and magic defence raises of the range
 * value; if none is found, nothing happens.
 */
namespace legend.battle.logic
{
	public class P1203RandomAllyDefenceAndResistanceUpWhenTurnStart : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Character ally = buffReceiver.GetAllyCharacterRandom();
			PassiveHelper.Give(this, BuffType.DefUpPercent, ally, buffRangeValue, cr, ar, turn);
			PassiveHelper.Give(this, BuffType.MagDefUpPercent, ally, buffRangeValue, cr, ar, turn);
		}
	}
}
