namespace legend.battle.logic
{
	/// <summary>
	/// Takes the hits meant for an ally, at rate percent; the guarded hits turn on the guard.
	/// </summary>
	public class P1020Guard : Buff
	{
		public int beatenTimes;
		public ActionResult triggerAR;
		public int lastGuardPos = -1;

		public override void SetTriggerType()
		{
			base.SetTriggerType();
			triggerType = BuffTriggerType.NoTrigger;
		}
	}
}
