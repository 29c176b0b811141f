namespace legend.battle.logic
{
	/// <summary>
	/// The allies in its owner's row drain HP with their hits (DrainHP up by buffRangeValue).
	/// </summary>
	public class P1205SameRowAlliesAttackRecoverHp : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			PassiveHelper.Mark(this, true, c => c.PosID / 3 == buffReceiver.PosID / 3 && c != buffReceiver);
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			c.cAttribute.value[CharAttrType.DrainHP] += buffRangeValue;
		}
	}
}
