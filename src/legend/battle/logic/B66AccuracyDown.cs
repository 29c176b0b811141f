namespace legend.battle.logic
{
	/// <summary>
	/// Lowers the receiver's accuracy by buffPercentValue points, below zero too.
	/// </summary>
	public class B66AccuracyDown : Buff
	{
		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.AccuracyPlus] -= buffPercentValue;
		}
	}
}
