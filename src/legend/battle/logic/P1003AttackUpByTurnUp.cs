namespace legend.battle.logic
{
	/// <summary>
	/// Attack up by buffPercentValue percent for each turn passed.
	/// </summary>
	public class P1003AttackUpByTurnUp : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue * (attrWhoHasBuff.aaData.turnID - 1));
		}
	}
}
