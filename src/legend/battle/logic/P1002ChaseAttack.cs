namespace legend.battle.logic
{
	/// <summary>
	/// After its hit, it chases a surviving target with its normal attack.
	/// </summary>
	public class P1002ChaseAttack : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.HitBack(this, buffReceiver, whoIsAttacked, ar, turn);
		}
	}
}
