/*
 * A passive with no trigger, flagged as an attribute buff, whose DoAttribute raises Strength
 * through PassiveRules.Raise with a factor of 1.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Attack up.
	/// </summary>
	public class P1080PassiveAttackUp : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Strength, 1);
		}
	}
}
