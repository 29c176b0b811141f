namespace legend.battle.logic
{
	/// <summary>
	/// Skills cost less MP: the MP cost reduction up by buffPercentValue.
	/// </summary>
	public class P1029MpCostLess : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.MPCostReduce] += buffPercentValue;
		}
	}
}
