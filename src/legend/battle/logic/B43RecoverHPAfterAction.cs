namespace legend.battle.logic
{
	/// <summary>
	/// After each of its actions the receiver heals buffPercentValue percent of its MaxHP plus buffRangeValue.
	/// </summary>
	public class B43RecoverHPAfterAction : Buff
	{
		public override void DoAfterAction(ActionResult ar, Turn turn)
		{
			HealReceiver(MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.MaxHP], buffPercentValue) + buffRangeValue, null, ar, turn);
		}
	}
}
