namespace legend.battle.logic
{
	/// <summary>
	/// Its attacks ignore buffPercentValue percent of the target's defence and resistance.
	/// </summary>
	public class P1090Pierce : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrTheOther.aaData.defence -= PassiveRules.Percent(attrTheOther.aaData.defence, buffPercentValue);
			attrTheOther.aaData.resistance -= PassiveRules.Percent(attrTheOther.aaData.resistance, buffPercentValue);
		}
	}
}
