namespace legend.battle.logic
{
	/// <summary>
	/// Attack up by buffPercentValue percent while HP is below buffRangeValue percent.
	/// </summary>
	public class P1023Fury : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrWhoHasBuff.HP * 100 < attrWhoHasBuff.value[CharAttrType.MaxHP] * buffRangeValue)
			{
				attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue);
			}
		}
	}
}
