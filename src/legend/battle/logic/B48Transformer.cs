namespace legend.battle.logic
{
	/// <summary>
	/// The receiver takes the element and skills of the skill's target until the buff ends.
	/// </summary>
	public class B48Transformer : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (buffThirdTarget != null)
			{
				buffReceiver.TransformToCharacterMirror(buffThirdTarget.PosID);
			}
		}

		public override void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (buffReceiver.isMirroring)
			{
				buffReceiver.TransformBackToSelf();
			}
		}
	}
}
