/*
 * As an attribute buff it raises max HP by the passive's amount of base max HP; at creation it
 * adds the same amount to current HP so the new room starts filled.
 */
namespace legend.battle.logic
{
	public class P1143MoreHP : Buff
	{
		public override void SetTriggerType()
		{
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.MaxHP] += PassiveHelper.Amount(buffReceiver.cAttribute.baseValue[CharAttrType.MaxHP], this);
		}

		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.HP += PassiveHelper.Amount(buffReceiver.cAttribute.baseValue[CharAttrType.MaxHP], this);
		}
	}
}
