namespace legend.battle.logic
{
	/// <summary>
	/// A hit lowers the target's defence and raises its owner's strength, by the passive's values.
	/// </summary>
	public class P1183DrainDefenceAndAttackUp : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (whoIsAttacked.IsDead || whoIsAttacked.IsSameTeam(buffReceiver))
			{
				return;
			}
			PassiveHelper.Give(this, BuffType.DefDownPercent, whoIsAttacked, buffRangeValue, cr, ar, turn);
			PassiveHelper.Give(this, BuffType.AttUpPercent, buffReceiver, buffRangeValue, cr, ar, turn);
		}
	}
}
