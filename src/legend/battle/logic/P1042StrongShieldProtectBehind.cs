namespace legend.battle.logic
{
	/// <summary>
	/// Its strong shield hides the ally behind it from single-target skills.
	/// </summary>
	public class P1042StrongShieldProtectBehind : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.HasStrongShield = true;
		}
	}
}
