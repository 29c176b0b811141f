namespace legend.battle.logic
{
	/// <summary>
	/// Heals y percent more on an ally whose HP is below buffRangeValue percent of its maximum.
	/// </summary>
	public class P1150HealMoreWhenAllyHPIsLow : Buff
	{
		public override void DoBeforeHealAsHealer(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (PassiveHelper.RateBelow(receiver.HP, receiver.value[CharAttrType.MaxHP], buffRangeValue))
			{
				healStruct.data += MathHelper.Percentage(healStruct.dataBase, y);
			}
		}
	}
}
