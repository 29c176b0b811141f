namespace legend.battle.logic
{
	/// <summary>
	/// More damage on humans: the character group that the row's y names.
	/// </summary>
	public class P1014HumanKiller : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			PassiveRules.Slay(this, attrWhoHasBuff, attrTheOther);
		}
	}
}
