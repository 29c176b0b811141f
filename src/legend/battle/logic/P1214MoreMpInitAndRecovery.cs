/*
 * Attribute buff that adds buffRangeValue to the receiver's maximum MP and y to its starting
 * energy.
 */
namespace legend.battle.logic
{
	public class P1214MoreMpInitAndRecovery : Buff
	{
		public P1214MoreMpInitAndRecovery()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
			this.isAttributeBuff = true;
		}
		
		public override void DoAttribute()
		{
			// Both are += on current values, so every DoAttribute call adds the bonus again.
			this.buffReceiver.cAttribute.value[CharAttrType.MaxMP] += this.buffRangeValue;
			this.buffReceiver.cAttribute.value[CharAttrType.EnergyOnStart] += this.y;
		}
	}
}
