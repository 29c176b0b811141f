namespace legend.battle.logic
{
	/// <summary>
	/// buffPercentValue percent more damage on targets in the back row.
	/// </summary>
	public class P1040TheSniper : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrTheOther.posID % 6 >= 3)
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffPercentValue);
			}
		}
	}
}
