namespace legend.battle.logic
{
	/// <summary>
	/// In the first 3 turns every ally deals buffPercentValue percent more damage.
	/// </summary>
	public class P1088AllAllisAttackUpForFirst3Turns : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, true))
			{
				PassiveRules.Mark(this, c);
			}
		}

		public override void DoBuffSignDataDamageAttributeBuffAsAttacker(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, CharacterResult cr)
		{
			if (attacker.aaData.turnID <= 3)
			{
				PassiveRules.AddDamage(attacker, buffPercentValue);
			}
		}
	}
}
