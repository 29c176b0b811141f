/*
 * Marks fire-element characters on its owner's side at creation; each marked character then deals
 * buffRangeValue percent more damage when attacking.
 */
namespace legend.battle.logic
{
	public class P1171FireAlliesDamageMore : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c.cAttribute.Element == CharacterElement.FIRE);
		}

		public override void DoBuffSignDataDamageAttributeBuffAsAttacker(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, CharacterResult cr)
		{
			PassiveRules.AddDamage(attacker, buffRangeValue);
		}
	}
}
