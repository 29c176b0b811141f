namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it charms the attacker into confusion.
	/// </summary>
	public class P1010Charm : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.Chaos, whoIsAttacking, buffRangeValue, cr, ar, turn);
		}
	}
}
