/*
 * A passive with no trigger, flagged as an attribute buff.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Critical rate up by buffPercentValue.
	/// </summary>
	public class P1060Criticals : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		/// <summary>
		/// Adds buffPercentValue to the holder's CriticalRatePlus value each time DoAttribute runs.
		/// </summary>
		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.CriticalRatePlus] += buffPercentValue;
		}
	}
}
