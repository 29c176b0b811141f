/*
 * Adds a lost-HP bonus percent to attack when attacking and to defence when defending, both
 * computed by GetBonus.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Attack and defence up by buffPercentValue percent of the share of HP lost.
	/// </summary>
	public class P1004AttackDefenceUpByHpDown : Buff
	{
		private int GetBonus(CharacterAttribute ca)
		{
			// Integer steps: at 600 of 1000 HP with buffPercentValue 50, 100 - 60 is 40, so the
			// bonus is 50 * 40 / 100 = 20 percent.
			return buffPercentValue * (100 - ca.HP * 100 / ca.value[CharAttrType.MaxHP]) / 100;
		}

		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, GetBonus(attrWhoHasBuff));
		}

		public override void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
			attrWhoHasBuff.aaData.defence += PassiveRules.Percent(attrWhoHasBuff.aaData.defence, GetBonus(attrWhoHasBuff));
		}
	}
}
