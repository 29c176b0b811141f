namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it charms the attacker into confusion.
	/// </summary>
	public class P1010Charm : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.Give(this, BuffType.Chaos, whoIsAttacking, cr, ar, turn);
		}
	}
}
