namespace legend.battle.logic
{
	/// <summary>
	/// When an enemy hits an ally of its row, it hits back at him.
	/// </summary>
	public class P1099HitbackWhenAlliesInTheRowBeHit : Buff
	{
		public override void DoWhenAlliesBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (whoIsAttacked.PosID / 3 == buffReceiver.PosID / 3 && !whoIsAttacking.IsSameTeam(buffReceiver))
			{
				PassiveRules.HitBack(this, buffReceiver, whoIsAttacking, ar, turn);
			}
		}
	}
}
