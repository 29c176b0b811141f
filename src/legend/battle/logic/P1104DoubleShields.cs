namespace legend.battle.logic
{
	/// <summary>
	/// A shield of buffPercentValue percent of max HP plus buffRangeValue at the battle's start, and
	/// a second one when the first breaks.
	/// </summary>
	public class P1104DoubleShields : Buff
	{
		private int m_Shields;

		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			GiveShield(cr, ar, turn);
		}

		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!buffReceiver.HasBuff(BuffType.ProtectShield))
			{
				GiveShield(cr, ar, turn);
			}
		}

		private void GiveShield(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (m_Shields < 2)
			{
				m_Shields++;
				PassiveHelper.Give(this, BuffType.ProtectShield, buffReceiver, PassiveHelper.Amount(buffReceiver.cAttribute.value[CharAttrType.MaxHP], this), cr, ar, turn);
			}
		}
	}
}
