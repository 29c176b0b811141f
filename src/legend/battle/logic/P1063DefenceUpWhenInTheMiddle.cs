/*
 * Passive with no event trigger that works as an attribute buff, raising the holder's defence
 * through PassiveRules.Raise only while it stands in the middle column.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Defence up in the middle column.
	/// </summary>
	public class P1063DefenceUpWhenInTheMiddle : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			// A holder in a side column gets nothing, and the column test runs again on every
			// DoAttribute call.
			if (buffReceiver.IsInTheMiddle())
			{
				PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Defence, 1);
			}
		}
	}
}
