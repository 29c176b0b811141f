namespace legend.battle.logic
{
	/// <summary>
	/// Each ally killed raises attack and defence once more.
	/// </summary>
	public class P1048AttackDefenceUpWhenAliesDie : Buff
	{
		private int m_Stacks;

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Strength, m_Stacks);
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Defence, m_Stacks);
		}

		public override void DoWhenAlliesBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (buffReceiver.IsDead)
			{
				return;
			}
			m_Stacks++;
			PassiveRules.Grow(this, cr, ar, turn);
		}
	}
}
