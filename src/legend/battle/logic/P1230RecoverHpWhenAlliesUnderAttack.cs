/*
 * When an ally is hit, heals the buff creator by a MathHelper.Percentage share of the damage that
 * ally took. The heal is recorded for display after the hit.
 */
namespace legend.battle.logic
{
	public class P1230RecoverHpWhenAlliesUnderAttack : Buff
	{
		public P1230RecoverHpWhenAlliesUnderAttack()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
		}
		
		public override void DoWhenAlliesBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			// cr.damage is the damage in the hit result passed in, so a zero-damage hit gives a
			// zero-based share.
			int value = MathHelper.Percentage(cr.damage, this.buffRangeValue);
			value = this.buffCreator.Heal(this.buffCreator, value, ar, cr, turn, 0);
			this.CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			DoBuffResult doBuffResult = this.CreateDoBuffResult(this.buffCreator, this.buffCreator, value, cr, true);
			doBuffResult.buff.buffTipApp = "+" + value;
			ar.buffResultAfterHitList.Add(doBuffResult);
		}
	}
}
