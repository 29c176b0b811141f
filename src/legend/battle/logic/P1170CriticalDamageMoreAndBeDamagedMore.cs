namespace legend.battle.logic
{
	/// <summary>
	/// Critical hits deal buffRangeValue more per cent of damage; the owner takes y percent more damage.
	/// </summary>
	public class P1170CriticalDamageMoreAndBeDamagedMore : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrWhoHasBuff.aaData.criticalDamage += (fix64)buffRangeValue;
		}

		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			PassiveRules.AddDamage(attrTheOther, y);
		}
	}
}
