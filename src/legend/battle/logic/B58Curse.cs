namespace legend.battle.logic
{
	/// <summary>
	/// Each hit on the receiver hurts it again by buffPercentValue percent of the hit plus buffRangeValue.
	/// </summary>
	public class B58Curse : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			HurtReceiver(MathHelper.Percentage(cr.damage, buffPercentValue) + buffRangeValue, cr, ar, turn);
		}
	}
}
