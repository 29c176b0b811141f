/*
 * Attribute buff that raises the receiver's treat value and the creator's treat effect by
 * buffRangeValue. As healer it also enlarges each heal by a percentage of its base.
 */
namespace legend.battle.logic
{
	public class P1229MoreCureEffect : Buff
	{
		public P1229MoreCureEffect()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
			this.isAttributeBuff = true;
		}
		
		public override void DoAttribute()
		{
			this.buffReceiver.cAttribute.value[CharAttrType.TreatValueIncrease] += this.buffRangeValue;
			this.buffCreator.cAttribute.value[CharAttrType.TreatEffectIncrease] += this.buffRangeValue;
		}
		
		public override void DoBeforeHealAsHealer(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
			// The bonus uses dataBase, so other increases already added to data do not enlarge it.
			healStruct.data += MathHelper.Percentage(healStruct.dataBase, this.buffRangeValue);
			// The result is sent only once per ActionResult, even when several heals share it.
			if (this.doAR != ar)
			{
				this.doAR = ar;
				this.CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
