namespace legend.battle.logic
{
	/// <summary>
	/// After each of its actions the receiver takes buffPercentValue percent of its speed plus buffRangeValue.
	/// </summary>
	public class B64BeDamagedAfterActionBaseOnSpeed : Buff
	{
		public override void DoAfterAction(ActionResult ar, Turn turn)
		{
			HurtReceiver(MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.Speed], buffPercentValue) + buffRangeValue, null, ar, turn);
		}
	}
}
