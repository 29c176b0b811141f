namespace legend.battle.logic
{
	/// <summary>
	/// buffPercentValue percent more damage on a target at full HP.
	/// </summary>
	public class P1100DamageMoreWhenTargetHPIsFull : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrTheOther.HP >= attrTheOther.value[CharAttrType.MaxHP])
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffPercentValue);
			}
		}
	}
}
