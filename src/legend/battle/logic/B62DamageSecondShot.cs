namespace legend.battle.logic
{
	/// <summary>
	/// A second shot of buffPercentValue percent of the hit plus buffRangeValue.
	/// </summary>
	public class B62DamageSecondShot : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			HurtReceiver(MathHelper.Percentage(cr == null ? 0 : cr.damage, buffPercentValue) + buffRangeValue, cr, ar, turn);
		}
	}
}
