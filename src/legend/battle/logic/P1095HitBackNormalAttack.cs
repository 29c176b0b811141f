namespace legend.battle.logic
{
	/// <summary>
	/// Hit by a normal attack, it hits back with its own.
	/// </summary>
	public class P1095HitBackNormalAttack : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (ar.skill.slotID == 0)
			{
				PassiveRules.HitBack(this, buffReceiver, whoIsAttacking, ar, turn);
			}
		}
	}
}
