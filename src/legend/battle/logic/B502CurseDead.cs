namespace legend.battle.logic
{
	/// <summary>
	/// The receiver dies when this runs out.
	/// </summary>
	public class B502CurseDead : Buff
	{
		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
		}

		public override void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (buffReceiver.IsDead)
			{
				return;
			}
			buffReceiver.cAttribute.HP = 0;
			buffReceiver.IsDead = true;
		}
	}
}
