/*
 * A no-trigger attribute buff that adds buffPercentValue straight to AccuracyPlus, with no
 * scaling, when DoAttribute runs.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Accuracy up by buffPercentValue.
	/// </summary>
	public class P1028AccuracyUp : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.AccuracyPlus] += buffPercentValue;
		}
	}
}
