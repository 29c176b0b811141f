namespace legend.battle.logic
{
	/// <summary>
	/// Hit from afar, it sends buffPercentValue percent of the damage back.
	/// </summary>
	public class P1049ReboundTheLongRangeDamage : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (ar.skill.IsLongRangeAttack())
			{
				PassiveRules.Strike(this, buffReceiver, whoIsAttacking, MathHelper.Percentage(PassiveRules.Taken(ar, buffReceiver.PosID, false), buffPercentValue), cr, ar, turn);
			}
		}
	}
}
