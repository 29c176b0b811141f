namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it sets the attacker on fire.
	/// </summary>
	public class P1037BurnTheAttacker : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Give(this, BuffType.Burn, whoIsAttacking, buffRangeValue, cr, ar, turn);
		}
	}
}
