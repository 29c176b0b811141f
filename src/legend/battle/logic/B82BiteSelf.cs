namespace legend.battle.logic
{
	/// <summary>
	/// Each hit the receiver lands hurts it by buffPercentValue percent of the damage plus buffRangeValue.
	/// </summary>
	public class B82BiteSelf : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			HurtReceiver(MathHelper.Percentage(cr.damage, buffPercentValue) + buffRangeValue, cr, ar, turn);
		}
	}
}
