/*
 * Attribute buff that adds buffRangeValue to the receiver's Intelligent attribute. Every
 * DoAttribute call adds it again.
 */
namespace legend.battle.logic
{
	public class P1218IntelAdd1000 : Buff
	{
		public P1218IntelAdd1000()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
			this.isAttributeBuff = true;
		}
		
		public override void DoAttribute()
		{
			this.buffReceiver.cAttribute.value[CharAttrType.Intelligent] += this.buffRangeValue;
		}
	}
}
