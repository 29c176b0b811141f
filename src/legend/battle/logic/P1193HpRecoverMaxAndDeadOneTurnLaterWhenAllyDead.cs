namespace legend.battle.logic
{
	/// <summary>
	/// Once for each ally slot, a killing blow instead restores the ally to full HP, and the ally
	/// dies a turn later.
	/// </summary>
	public class P1193HpRecoverMaxAndDeadOneTurnLaterWhenAllyDead : Buff
	{
		public int[] alliesRecoverRecord = new int[] { 1, 1, 1, 1, 1, 1 };

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
		}
	}
}
