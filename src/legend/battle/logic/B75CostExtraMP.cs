namespace legend.battle.logic
{
	/// <summary>
	/// The receiver's skills cost buffRangeValue MP more.
	/// </summary>
	public class B75CostExtraMP : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.CostExtraMP = true;
		}

		public override void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.CostExtraMP = false;
		}
	}
}
