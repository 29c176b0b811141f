namespace legend.battle.logic
{
	/// <summary>
	/// Critical rate up and the attacker's hit chance down, by buffPercentValue.
	/// </summary>
	public class P1019GoodLuck : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrWhoHasBuff.aaData.critical += (fix64)buffPercentValue;
		}

		public override void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
			attrTheOther.aaData.hitchance -= (fix64)buffPercentValue;
		}
	}
}
