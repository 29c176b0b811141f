namespace legend.battle.logic
{
	/// <summary>
	/// Melee attacks (range S) on it lose buffPercentValue hit chance.
	/// </summary>
	public class P1046Flying : Buff
	{
		public override void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
			if (attrTheOther.aaData.range == "S")
			{
				attrTheOther.aaData.hitchance -= (fix64)buffPercentValue;
			}
		}
	}
}
