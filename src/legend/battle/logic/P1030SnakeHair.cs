namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it turns the attacker to stone.
	/// </summary>
	public class P1030SnakeHair : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.Give(this, BuffType.Stone, whoIsAttacking, cr, ar, turn);
		}
	}
}
