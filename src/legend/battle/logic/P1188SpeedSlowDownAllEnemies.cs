/*
 * Marks every enemy at creation and lowers each one's current speed by the passive's amount of its
 * base speed.
 */
namespace legend.battle.logic
{
	public class P1188SpeedSlowDownAllEnemies : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, false, c => true);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			CharAttrValues value = c.cAttribute.value;
			// Clamped at zero, so a cut larger than the current speed leaves 0 rather than a
			// negative value.
			value[CharAttrType.Speed] = System.Math.Max(0, value[CharAttrType.Speed] - PassiveHelper.Amount(c.cAttribute.baseValue[CharAttrType.Speed], this));
		}
	}
}
