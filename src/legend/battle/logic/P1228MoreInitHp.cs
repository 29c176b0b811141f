/*
 * When created, raises the receiver's maximum HP and fills its HP to the new maximum. A result is
 * queued for presentation at turn start.
 */
namespace legend.battle.logic
{
	public class P1228MoreInitHp : Buff
	{
		public P1228MoreInitHp()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
		}
		
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			base.DoWhenCreated(cr, ar, turn);
			// The increase is taken from BaseBaseMaxHP rather than baseValue, so repeated
			// applications do not compound.
			this.buffReceiver.cAttribute.baseValue[CharAttrType.MaxHP] += MathHelper.Percentage(this.buffReceiver.cAttribute.BaseBaseMaxHP, this.buffRangeValue);
			// The current value is overwritten from baseValue, not added to, so anything already
			// added to value[MaxHP] is replaced.
			this.buffReceiver.cAttribute.value[CharAttrType.MaxHP] = this.buffReceiver.cAttribute.baseValue[CharAttrType.MaxHP];
			// This must follow the line above so HP matches the new maximum.
			this.buffReceiver.cAttribute.HP = this.buffReceiver.cAttribute.value[CharAttrType.MaxHP];
			DoBuffResult item = this.CreateDoBuffResult(this.buffCreator, this.buffReceiver, 0, null, true);
			item.buff.presentRecoveryWhenTurnStart = true;
			turn.AddBuffResultAtStart(item);
		}
	}
}
