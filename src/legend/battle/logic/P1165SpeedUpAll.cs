/*
 * Marks every character on its owner's side at creation, then raises each one's current speed by
 * the passive's amount of its base speed.
 */
namespace legend.battle.logic
{
	public class P1165SpeedUpAll : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => true);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			c.cAttribute.value[CharAttrType.Speed] += PassiveHelper.Amount(c.cAttribute.baseValue[CharAttrType.Speed], this);
		}
	}
}
