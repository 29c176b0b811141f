namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it slows the attacker down.
	/// </summary>
	public class P1025SlowTheAttacker : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.SpeedDownPercent, whoIsAttacking, buffRangeValue, cr, ar, turn);
		}
	}
}
