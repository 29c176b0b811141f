namespace legend.battle.logic
{
	/// <summary>
	/// Takes buffPercentValue percent less damage from every attacker.
	/// </summary>
	public class P1059HolyBody : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			PassiveRules.AddDamage(attrTheOther, -buffPercentValue);
		}
	}
}
