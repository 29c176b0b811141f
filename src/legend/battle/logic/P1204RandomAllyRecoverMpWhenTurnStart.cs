/*
 * At each turn start, restores MP to one randomly picked ally: the percent value of its MaxMP plus
 * the range value, shown with a plus sign.
 */
namespace legend.battle.logic
{
	public class P1204RandomAllyRecoverMpWhenTurnStart : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Character ally = buffReceiver.GetAllyCharacterRandom();
			if (ally != null)
			{
				int mp = ally.RecoverMP(PassiveHelper.Amount(ally.cAttribute.value[CharAttrType.MaxMP], this));
				PassiveHelper.Show(this, ally, mp, "+", cr, ar, turn);
			}
		}
	}
}
