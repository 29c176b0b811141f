/*
 * Has no event trigger and is flagged as an attribute buff; DoAttribute raises its owner's
 * EnergyOnStart through PassiveRules.Raise.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// More MP at the start.
	/// </summary>
	public class P1076MoreMPInitials : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.EnergyOnStart, 1);
		}
	}
}
