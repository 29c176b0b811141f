namespace legend.battle.logic
{
	/// <summary>
	/// Each hit the receiver lands heals it by buffPercentValue percent of the damage plus buffRangeValue.
	/// </summary>
	public class B97DrainHpAbility : Buff
	{
		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			HealReceiver(MathHelper.Percentage(cr.damage, buffPercentValue) + buffRangeValue, cr, ar, turn);
		}
	}
}
