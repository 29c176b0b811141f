/*
 * On every attack, sets its owner's hit chance to 100, replacing any earlier value, and adds
 * buffRangeValue percent damage.
 */
namespace legend.battle.logic
{
	public class P1192NoMissAndMakeExtraDamage : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrWhoHasBuff.aaData.hitchance = (fix64)100;
		}

		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			PassiveRules.AddDamage(attrWhoHasBuff, buffRangeValue);
		}
	}
}
