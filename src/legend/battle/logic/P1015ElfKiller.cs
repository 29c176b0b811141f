namespace legend.battle.logic
{
	/// <summary>
	/// More damage on elves: the character group that the row's y names.
	/// </summary>
	public class P1015ElfKiller : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			PassiveRules.Slay(this, attrWhoHasBuff, attrTheOther);
		}
	}
}
