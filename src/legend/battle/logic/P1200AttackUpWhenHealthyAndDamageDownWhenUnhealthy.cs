namespace legend.battle.logic
{
	/// <summary>
	/// At or above buffRangeValue percent of its max HP its owner attacks y percent harder; below
	/// it, the owner takes buffPercentValue percent less damage.
	/// </summary>
	public class P1200AttackUpWhenHealthyAndDamageDownWhenUnhealthy : Buff
	{
		private bool IsUnhealthy()
		{
			return PassiveHelper.RateBelow(buffReceiver.cAttribute.HP, buffReceiver.cAttribute.value[CharAttrType.MaxHP], buffRangeValue);
		}

		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (!IsUnhealthy())
			{
				PassiveHelper.AttackUp(attrWhoHasBuff, y);
			}
		}

		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (IsUnhealthy())
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
