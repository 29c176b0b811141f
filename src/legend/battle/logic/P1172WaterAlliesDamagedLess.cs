/*
 * Marks water-element characters on its owner's side at creation; attacks on a marked character
 * deal buffRangeValue percent less, applied to the attacker's data.
 */
namespace legend.battle.logic
{
	public class P1172WaterAlliesDamagedLess : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c.cAttribute.Element == CharacterElement.WATER);
		}

		public override void DoBuffSignDataDamageAttributeBuffAsDefender(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, Turn turn, fix64 sum)
		{
			PassiveRules.AddDamage(attacker, -buffRangeValue);
		}
	}
}
