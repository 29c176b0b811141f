/*
 * Marks every character on its owner's side at creation, then raises each marked character's
 * current defence by the passive's amount of its base defence.
 */
namespace legend.battle.logic
{
	public class P1125HumanDefencUpAllAllies : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => true);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			c.cAttribute.value[CharAttrType.Defence] += PassiveHelper.Amount(c.cAttribute.baseValue[CharAttrType.Defence], this);
		}
	}
}
