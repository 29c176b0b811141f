namespace legend.battle.logic
{
	/// <summary>
	/// Each kill raises attack and defence once more.
	/// </summary>
	public class P1047AttackDefenceUpWhenKillsSomeone : Buff
	{
		private int m_Stacks;

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.WhenKillSomeOne;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Strength, m_Stacks);
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Defence, m_Stacks);
		}

		public override void DoWhenKillSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			m_Stacks++;
			PassiveRules.Grow(this, cr, ar, turn);
		}
	}
}
