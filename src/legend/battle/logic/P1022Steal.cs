namespace legend.battle.logic
{
	/// <summary>
	/// Its hit steals buffPercentValue percent of the target's MP plus buffRangeValue.
	/// </summary>
	public class P1022Steal : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			resultValue = buffReceiver.DrainMPFrom(whoIsAttacked, MathHelper.Percentage(whoIsAttacked.cAttribute.MP, buffPercentValue) + buffRangeValue);
			CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}
	}
}
