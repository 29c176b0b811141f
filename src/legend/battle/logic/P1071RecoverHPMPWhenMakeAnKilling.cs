namespace legend.battle.logic
{
	/// <summary>
	/// A kill heals buffPercentValue percent of its MaxHP plus buffRangeValue, and y MP.
	/// </summary>
	public class P1071RecoverHPMPWhenMakeAnKilling : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.WhenKillSomeOne;
		}

		public override void DoWhenKillSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			resultValue = buffReceiver.Heal(buffReceiver, MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.MaxHP], buffPercentValue) + buffRangeValue, ar, cr, turn);
			buffReceiver.RecoverMP(y);
			DoBuffResult dr = CreateDoBuffResult(buffReceiver, buffReceiver, resultValue, cr, true);
			dr.buff.buffTipApp = "+" + resultValue;
			ar.buffResultAfterHitList.Add(dr);
		}
	}
}
