namespace legend.battle.logic
{
	/// <summary>
	/// The receiver may use its normal attack only.
	/// </summary>
	public class B59NormalAttackOnly : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.NormalAttackOnly = true;
		}

		public override void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.NormalAttackOnly = false;
		}
	}
}
