namespace legend.battle.logic
{
	public class P1174WindAlliesDodgeUp : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, buffReceiver.PosID / 6, c => c.cAttribute.Element == CharacterElement.AIR);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			c.cAttribute.value[CharAttrType.DodgePlus] += buffRangeValue;
		}
	}
}
