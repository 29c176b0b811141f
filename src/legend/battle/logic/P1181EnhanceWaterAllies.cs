/*
 * Marks water-element characters on its owner's side at creation and raises their strength,
 * defence, intelligence and resistance by the passive's amount.
 */
namespace legend.battle.logic
{
	public class P1181EnhanceWaterAllies : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c.cAttribute.Element == CharacterElement.WATER);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			// Each stat grows from its own base value, so a high base strength does not raise
			// defence.
			foreach (CharAttrType t in new[] { CharAttrType.Strength, CharAttrType.Defence, CharAttrType.Intelligent, CharAttrType.Resistence })
			{
				c.cAttribute.value[t] += PassiveHelper.Amount(c.cAttribute.baseValue[t], this);
			}
		}
	}
}
