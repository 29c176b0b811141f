/*
 * Cuts damage from fire-element attacks on its owner by buffRangeValue percent, applied to the
 * attacker's attack data.
 */
namespace legend.battle.logic
{
	public class P1164FireDefence : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrTheOther.aaData.element == CharacterElement.FIRE)
			{
				PassiveRules.AddDamage(attrTheOther, -buffRangeValue);
			}
		}
	}
}
