namespace legend.battle.logic
{
	/// <summary>
	/// Attack up by buffPercentValue percent when it moves last in the turn.
	/// </summary>
	public class P1036AttackUpWhenMoveLast : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrWhoHasBuff.aaData.IsLastOrder)
			{
				attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue);
			}
		}
	}
}
