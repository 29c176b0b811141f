namespace legend.battle.logic
{
	/// <summary>
	/// Allies that act after its owner in a turn attack with buffRangeValue percent more.
	/// </summary>
	public class P1140AlliesAttackUpWhoMoveAfterSelf : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c != buffReceiver);
		}

		public override void DoBuffSignDataDamageAttributeBuffAsAttacker(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, CharacterResult cr)
		{
			if (!buffReceiver.IsDead && buffReceiver.movedThisTurn)
			{
				PassiveRules.AddDamage(attacker, buffRangeValue);
			}
		}
	}
}
