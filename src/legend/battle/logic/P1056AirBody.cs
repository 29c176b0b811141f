namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from air attackers.
	/// </summary>
	public class P1056AirBody : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrTheOther.aaData.element == CharacterElement.AIR)
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
