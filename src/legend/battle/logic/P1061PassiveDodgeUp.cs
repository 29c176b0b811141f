/*
 * A passive with no trigger, flagged as an attribute buff.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Dodge up by buffPercentValue.
	/// </summary>
	public class P1061PassiveDodgeUp : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		/// <summary>
		/// Adds buffPercentValue to the holder's DodgePlus value each time DoAttribute runs.
		/// </summary>
		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.DodgePlus] += buffPercentValue;
		}
	}
}
