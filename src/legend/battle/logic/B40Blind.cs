namespace legend.battle.logic
{
	/// <summary>
	/// The receiver's hit chance falls by buffPercentValue points.
	/// </summary>
	public class B40Blind : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrWhoHasBuff.aaData.hitchance -= (fix64)buffPercentValue;
		}
	}
}
