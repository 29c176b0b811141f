namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it poisons the attacker.
	/// </summary>
	public class P1034PosionTheAttacker : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.Posion, whoIsAttacking, buffRangeValue, cr, ar, turn);
		}
	}
}
