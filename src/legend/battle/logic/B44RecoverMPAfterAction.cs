namespace legend.battle.logic
{
	/// <summary>
	/// After each of its actions the receiver gains buffPercentValue percent of its MaxMP plus buffRangeValue.
	/// </summary>
	public class B44RecoverMPAfterAction : Buff
	{
		public override void DoAfterAction(ActionResult ar, Turn turn)
		{
			resultValue = buffReceiver.RecoverMP(MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.MaxMP], buffPercentValue) + buffRangeValue);
			SendValueResult(buffReceiver, resultValue, false, null, ar, turn);
		}
	}
}
