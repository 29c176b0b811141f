namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it sets the attacker on fire.
	/// </summary>
	public class P1037BurnTheAttacker : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.Give(this, BuffType.Burn, whoIsAttacking, cr, ar, turn);
		}
	}
}
