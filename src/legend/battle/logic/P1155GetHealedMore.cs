/*
 * Before its owner is healed, adds buffRangeValue percent of the heal's base value, not of its
 * running total.
 */
namespace legend.battle.logic
{
	public class P1155GetHealedMore : Buff
	{
		public override void DoBeforeHealAsReceiver(CharacterAttribute healer, CharacterAttribute receiver, TempAttributeStruct healStruct, CharacterResult cr, ActionResult ar, Turn turn)
		{
			healStruct.data += MathHelper.Percentage(healStruct.dataBase, buffRangeValue);
		}
	}
}
