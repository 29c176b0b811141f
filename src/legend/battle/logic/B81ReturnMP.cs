namespace legend.battle.logic
{
	/// <summary>
	/// Gives back buffPercentValue percent of the MP the action cost, plus buffRangeValue.
	/// </summary>
	public class B81ReturnMP : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			resultValue = buffReceiver.RecoverMP(MathHelper.Percentage(ar == null ? 0 : ar.costMP, buffPercentValue) + buffRangeValue);
			SendValueResult(buffReceiver, resultValue, false, cr, ar, turn);
		}
	}
}
