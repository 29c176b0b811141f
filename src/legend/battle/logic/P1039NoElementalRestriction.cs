namespace legend.battle.logic
{
	/// <summary>
	/// Elements do not count against it: its countered hits lose no damage, and hits that counter it gain none.
	/// </summary>
	public class P1039NoElementalRestriction : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (Character.Restrict(attrWhoHasBuff.aaData.element, attrTheOther.aaData.element) == ElementRestrictType.BeRestricted)
			{
				attrWhoHasBuff.aaData.damage += attrWhoHasBuff.aaData.damageBase * (fix64)0.3f / (fix64)0.7f;
			}
		}

		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (Character.Restrict(attrTheOther.aaData.element, attrWhoHasBuff.aaData.element) == ElementRestrictType.Restricter)
			{
				attrTheOther.aaData.damage -= attrTheOther.aaData.damageBase * (fix64)0.3f / (fix64)1.3f;
			}
		}
	}
}
