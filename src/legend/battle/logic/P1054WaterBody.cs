namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from water attackers.
	/// </summary>
	public class P1054WaterBody : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrTheOther.aaData.element == CharacterElement.WATER)
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
