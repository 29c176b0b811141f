namespace legend.battle.logic
{
	/// <summary>
	/// Turned to stone: cannot act, takes buffRangeValue percent less damage and stores the hits;
	/// after x_value hits it breaks with buffPercentValue percent of them.
	/// </summary>
	public class B36Stone : Buff
	{
		public int beatenTimes;

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
		}
	}
}
