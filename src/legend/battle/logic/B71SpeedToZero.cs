/*
 * Each DoAttribute call overwrites the receiver's speed value with 0.
 */
namespace legend.battle.logic
{
	public class B71SpeedToZero : Buff
	{
		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.Speed] = 0;
		}
	}
}
