namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from earth attackers.
	/// </summary>
	public class P1055EarthBody : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrTheOther.aaData.element == CharacterElement.EARTH)
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
