namespace legend.battle.logic
{
	/// <summary>
	/// Sets the receiver's HP to buffPercentValue percent of its MaxHP plus buffRangeValue.
	/// </summary>
	public class B98SetHpTo : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			CharacterAttribute ca = buffReceiver.cAttribute;
			ca.HP = System.Math.Max(1, System.Math.Min(ca.value[CharAttrType.MaxHP], MathHelper.Percentage(ca.value[CharAttrType.MaxHP], buffPercentValue) + buffRangeValue));
			resultValue = ca.HP;
			CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}
	}
}
