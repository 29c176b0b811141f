/*
 * When another character is killed, heals whoIsAttacking by a MathHelper.Percentage share of the
 * buff creator's maximum HP. It then records the heal for display after the hit.
 */
namespace legend.battle.logic
{
	public class P1217RecoverHpWhenAnyOneDies : Buff
	{
		public P1217RecoverHpWhenAnyOneDies()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
		}
		
		public override void DoWhenAnyOneElseBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			// The share is based on buffCreator's MaxHP, while the heal below goes to
			// whoIsAttacking.
			int value = MathHelper.Percentage(this.buffCreator.cAttribute.value[CharAttrType.MaxHP], this.buffRangeValue);
			value = this.whoIsAttacking.Heal(this.whoIsAttacking, value, ar, cr, turn, 0);
			this.CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			// The displayed value is the amount Heal actually returned.
			DoBuffResult doBuffResult = this.CreateDoBuffResult(this.whoIsAttacking, this.whoIsAttacking, value, cr, true);
			doBuffResult.buff.buffTipApp = "+" + value;
			ar.buffResultAfterHitList.Add(doBuffResult);
		}
	}
}
