namespace legend.battle.logic
{
	/// <summary>
	/// Attack up by buffPercentValue percent in the first 3 turns.
	/// </summary>
	public class P1089AttackUpForFirst3Turns : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrWhoHasBuff.aaData.turnID <= 3)
			{
				attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue);
			}
		}
	}
}
