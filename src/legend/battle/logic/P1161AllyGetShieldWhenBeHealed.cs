namespace legend.battle.logic
{
	/// <summary>
	/// A healed ally gets a protect shield of buffRangeValue percent of the heal.
	/// </summary>
	public class P1161AllyGetShieldWhenBeHealed : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => true);
		}

		public override void DoBuffSignDataHealAsHealingReceiver(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
			int points = MathHelper.Percentage(healStruct.data, buffRangeValue);
			if (!buffReceiver.IsDead && points > 0)
			{
				PassiveHelper.Give(this, BuffType.ProtectShield, battleManager.GetCharacter(receiver.posID), points, cr, ar, turn);
			}
		}
	}
}
