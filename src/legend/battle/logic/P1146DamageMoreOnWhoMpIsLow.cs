namespace legend.battle.logic
{
	/// <summary>
	/// y percent more damage on a target whose MP is below buffRangeValue percent of its maximum.
	/// </summary>
	public class P1146DamageMoreOnWhoMpIsLow : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (PassiveHelper.RateBelow(attrTheOther.MP, attrTheOther.value[CharAttrType.MaxMP], buffRangeValue))
			{
				PassiveRules.AddDamage(attrWhoHasBuff, y);
			}
		}
	}
}
