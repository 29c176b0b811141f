namespace legend.battle.logic
{
	/// <summary>
	/// Strength up by buffPercentValue percent plus buffRangeValue; BuffFactory keeps abnormal
	/// statuses off its owner.
	/// </summary>
	public class P1180ImmuneDebuffAndEnhanceAttack : Buff
	{
		public override void SetTriggerType()
		{
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.Strength] += PassiveHelper.Amount(buffReceiver.cAttribute.baseValue[CharAttrType.Strength], this);
		}
	}
}
