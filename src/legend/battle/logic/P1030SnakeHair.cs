namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it turns the attacker to stone.
	/// </summary>
	public class P1030SnakeHair : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.Stone, whoIsAttacking, buffRangeValue, cr, ar, turn);
		}
	}
}
