namespace legend.battle.logic
{
	/// <summary>
	/// Each kill raises attack and defence once more.
	/// </summary>
	public class P1047AttackDefenceUpWhenKillsSomeone : StackingPassive
	{
		public P1047AttackDefenceUpWhenKillsSomeone()
			: base(CharAttrType.Strength, CharAttrType.Defence)
		{
		}

		public override void SetTriggerType()
		{
			base.SetTriggerType();
			triggerType = BuffTriggerType.WhenKillSomeOne;
		}

		public override void DoWhenKillSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Stack(cr, ar, turn);
		}
	}
}
