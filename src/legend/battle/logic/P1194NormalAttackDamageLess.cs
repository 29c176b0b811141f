/*
 * Cuts damage its owner takes from normal attacks (skill slot 0) by buffRangeValue percent;
 * actions without a skill are unchanged.
 */
namespace legend.battle.logic
{
	public class P1194NormalAttackDamageLess : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (ar != null && ar.skill != null && ar.skill.slotID == 0)
			{
				PassiveRules.AddDamage(attrTheOther, -buffRangeValue);
			}
		}
	}
}
