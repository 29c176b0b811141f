namespace legend.battle.logic
{
	/// <summary>
	/// Its heals are buffPercentValue percent stronger.
	/// </summary>
	public class P1072BetterRecover : Buff
	{
		public override void DoBeforeHealAsHealer(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
			healStruct.data += MathHelper.Percentage(healStruct.dataBase, buffPercentValue);
		}
	}
}
