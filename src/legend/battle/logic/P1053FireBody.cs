namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from fire attackers.
	/// </summary>
	public class P1053FireBody : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrTheOther.aaData.element == CharacterElement.FIRE)
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
