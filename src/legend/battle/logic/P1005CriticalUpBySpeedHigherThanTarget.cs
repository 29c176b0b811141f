namespace legend.battle.logic
{
	/// <summary>
	/// Critical rate up by buffPercentValue against a slower target.
	/// </summary>
	public class P1005CriticalUpBySpeedHigherThanTarget : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrWhoHasBuff.aaData.speed > attrTheOther.aaData.speed)
			{
				attrWhoHasBuff.aaData.critical += (fix64)buffPercentValue;
			}
		}
	}
}
