namespace legend.battle.logic
{
	/// <summary>
	/// Killed, it takes its killer down with it.
	/// </summary>
	public class P1044DieTogether : Buff
	{
		public override void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!whoIsAttacking.IsDead && !whoIsAttacking.IsSameTeam(buffReceiver))
			{
				PassiveRules.Strike(this, buffReceiver, whoIsAttacking, whoIsAttacking.cAttribute.HP, cr, ar, turn);
			}
		}
	}
}
