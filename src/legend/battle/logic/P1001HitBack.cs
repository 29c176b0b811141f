namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it hits back at the attacker with its normal attack.
	/// </summary>
	public class P1001HitBack : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.HitBack(this, buffReceiver, whoIsAttacking, ar, turn);
		}
	}
}
