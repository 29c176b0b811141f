/*
 * Marks earth-element characters on its owner's side at creation and adds buffRangeValue flat to
 * each one's CriticalRatePlus.
 */
namespace legend.battle.logic
{
	public class P1173EarthAlliesCriticalUp : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c.cAttribute.Element == CharacterElement.EARTH);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			c.cAttribute.value[CharAttrType.CriticalRatePlus] += buffRangeValue;
		}
	}
}
