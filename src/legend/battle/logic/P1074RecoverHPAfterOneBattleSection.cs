/*
 * Heals the holder before every turn but the first. The amount is buffPercentValue percent of
 * MaxHP plus buffRangeValue.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// After each turn it heals buffPercentValue percent of its MaxHP plus buffRangeValue.
	/// </summary>
	public class P1074RecoverHPAfterOneBattleSection : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			// The first turn is skipped so that no heal comes before a turn has passed.
			if (turn.turnID == 1)
			{
				return;
			}
			int healed = buffReceiver.Heal(buffReceiver, MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.MaxHP], buffPercentValue) + buffRangeValue, ar, cr, turn);
			// A separate AttributeRecoveryEveryTurnStart buff carries the amount Heal returned
			// (for example "+150" for MaxHP 1000, 10 percent, +50) into the turn-start results.
			Buff shown = BuffFactory.GetInstance().CreateBuff(BuffType.AttributeRecoveryEveryTurnStart);
			shown.buffTipApp = "+" + healed;
			turn.AddBuffResultAtStart(shown.CreateDoBuffResult(buffReceiver, buffReceiver, healed, cr, true));
			CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}
	}
}
