namespace legend.battle.logic
{
	/// <summary>
	/// The allies in its owner's row deal buffRangeValue percent more damage for each turn passed,
	/// up to y percent.
	/// </summary>
	public class P1122DamageUpByTurnFromSameRowAlly : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c.PosID / 3 == buffReceiver.PosID / 3 && c != buffReceiver);
		}

		public override void DoBuffSignDataDamageAttributeBuffAsAttacker(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, CharacterResult cr)
		{
			int percent = buffRangeValue * attacker.aaData.turnID;
			if (y > 0 && percent > y)
			{
				percent = y;
			}
			if (!buffReceiver.IsDead)
			{
				PassiveRules.AddDamage(attacker, percent);
			}
		}
	}
}
