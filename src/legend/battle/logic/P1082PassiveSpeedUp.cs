/*
 * A passive with no trigger, flagged as an attribute buff, whose DoAttribute raises Speed through
 * PassiveRules.Raise with a factor of 1.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Speed up.
	/// </summary>
	public class P1082PassiveSpeedUp : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Speed, 1);
		}
	}
}
