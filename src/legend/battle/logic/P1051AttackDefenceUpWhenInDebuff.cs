namespace legend.battle.logic
{
	/// <summary>
	/// Attack and defence up by buffPercentValue percent while it suffers a debuff or abnormal status.
	/// </summary>
	public class P1051AttackDefenceUpWhenInDebuff : Buff
	{
		private bool IsSuffering()
		{
			return buffReceiver.HasDebuff() || buffReceiver.HasAbnormalBuff();
		}

		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (IsSuffering())
			{
				attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue);
			}
		}

		public override void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
			if (IsSuffering())
			{
				attrWhoHasBuff.aaData.defence += PassiveRules.Percent(attrWhoHasBuff.aaData.defence, buffPercentValue);
			}
		}
	}
}
