namespace legend.battle.logic
{
	/// <summary>
	/// y percent more damage on a target whose HP is at or above buffRangeValue percent of its maximum.
	/// </summary>
	public class P1176DamageMoreOnWhoHpHigh : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (!PassiveHelper.RateBelow(attrTheOther.HP, attrTheOther.value[CharAttrType.MaxHP], buffRangeValue))
			{
				PassiveRules.AddDamage(attrWhoHasBuff, y);
			}
		}
	}
}
