namespace legend.battle.logic
{
	/// <summary>
	/// Killed the first time, it rises again with buffPercentValue percent of its MaxHP plus buffRangeValue.
	/// </summary>
	public class P1064Reborn : Buff
	{
		public override void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (alreadyTriggered)
			{
				return;
			}
			alreadyTriggered = true;
			CharacterAttribute ca = buffReceiver.cAttribute;
			ca.HP = MathHelper.Percentage(ca.value[CharAttrType.MaxHP], buffPercentValue) + buffRangeValue;
			buffReceiver.IsDead = ca.HP <= 0;
			resultValue = ca.HP;
			CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}
	}
}
