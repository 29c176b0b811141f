/*
 * A passive with no trigger, flagged as an attribute buff, whose DoAttribute raises Intelligent
 * through PassiveRules.Raise with a factor of 1.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Intelligence up.
	/// </summary>
	public class P1065Genius : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Intelligent, 1);
		}
	}
}
