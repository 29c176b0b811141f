namespace legend.battle.logic
{
	/// <summary>
	/// Attack up by buffPercentValue percent when it moves first in the turn.
	/// </summary>
	public class P1035AttackUpWhenMoveFirst : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrWhoHasBuff.aaData.IsFirstOrder)
			{
				attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue);
			}
		}
	}
}
