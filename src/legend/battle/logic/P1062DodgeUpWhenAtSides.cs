namespace legend.battle.logic
{
	/// <summary>
	/// Dodge up by buffPercentValue in a side column.
	/// </summary>
	public class P1062DodgeUpWhenAtSides : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			if (!buffReceiver.IsInTheMiddle())
			{
				buffReceiver.cAttribute.value[CharAttrType.DodgePlus] += buffPercentValue;
			}
		}
	}
}
