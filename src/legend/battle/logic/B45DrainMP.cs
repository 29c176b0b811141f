namespace legend.battle.logic
{
	/// <summary>
	/// Moves buffPercentValue percent of the receiver's MaxMP plus buffRangeValue to the creator.
	/// </summary>
	public class B45DrainMP : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			resultValue = buffCreator.DrainMPFrom(buffReceiver, MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.MaxMP], buffPercentValue) + buffRangeValue);
			SendValueResult(buffReceiver, resultValue, true, cr, ar, turn);
		}
	}
}
