namespace legend.battle.logic
{
	/// <summary>
	/// Attack up by buffPercentValue percent while more enemies than allies live.
	/// </summary>
	public class P1092AttackUpWhenEnemiesMoreThanUs : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (PassiveRules.Living(battleManager, buffReceiver, false).Count > PassiveRules.Living(battleManager, buffReceiver, true).Count)
			{
				attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue);
			}
		}
	}
}
