/*
 * A passive with no trigger that works as an attribute buff, raising MPRecovery through
 * PassiveRules.Raise in DoAttribute.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// MP recovery up.
	/// </summary>
	public class P1026MPRecovery : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.MPRecovery, 1);
		}
	}
}
