namespace legend.battle.logic
{
	/// <summary>
	/// More damage on dragons: the character group that the row's y names.
	/// </summary>
	public class P1016DragonKiller : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			PassiveRules.Slay(this, attrWhoHasBuff, attrTheOther);
		}
	}
}
