/*
 * Marks air-element characters on its owner's side at creation and adds buffRangeValue flat to
 * each one's DodgePlus.
 */
namespace legend.battle.logic
{
	public class P1174WindAlliesDodgeUp : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c.cAttribute.Element == CharacterElement.AIR);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			c.cAttribute.value[CharAttrType.DodgePlus] += buffRangeValue;
		}
	}
}
