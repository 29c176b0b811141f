/*
 * When created, it marks its owner's left and right neighbours; DoBuffSignDataAttributeForAlly
 * then raises each marked ally's MaxHP through PassiveRules.Raise.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Raises the MaxHP of the allies beside it.
	/// </summary>
	public class P1086EnhanceMaxHPOnLeftAndRight : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveRules.Mark(this, buffReceiver.GetCharacterOnTheLeft());
			PassiveRules.Mark(this, buffReceiver.GetCharacterOnTheRight());
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			PassiveRules.Raise(this, c.cAttribute, CharAttrType.MaxHP, 1);
		}
	}
}
