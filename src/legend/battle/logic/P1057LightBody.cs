namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from light attackers.
	/// </summary>
	public class P1057LightBody : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			if (attrTheOther.aaData.element == CharacterElement.LIGHT)
			{
				PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
			}
		}
	}
}
