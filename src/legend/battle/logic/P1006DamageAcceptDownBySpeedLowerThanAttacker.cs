namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from a faster attacker.
	/// </summary>
	public class P1006DamageAcceptDownBySpeedLowerThanAttacker : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrWhoHasBuff.value[CharAttrType.Speed] < attrTheOther.value[CharAttrType.Speed])
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
