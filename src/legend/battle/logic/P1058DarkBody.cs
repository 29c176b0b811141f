namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from darkness attackers.
	/// </summary>
	public class P1058DarkBody : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrTheOther.aaData.element == CharacterElement.DARKNESS)
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
