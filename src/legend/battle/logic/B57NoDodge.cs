namespace legend.battle.logic
{
	/// <summary>
	/// Every hit on the receiver lands.
	/// </summary>
	public class B57NoDodge : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.NoDodge = true;
		}

		public override void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.NoDodge = false;
		}
	}
}
