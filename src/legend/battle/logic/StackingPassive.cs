namespace legend.battle.logic
{
	/// <summary>
	/// A passive that raises its stats once more each time its hook calls Stack.
	/// </summary>
	public abstract class StackingPassive : Buff
	{
		private readonly CharAttrType[] m_Stats;
		private int m_Stacks;

		protected StackingPassive(params CharAttrType[] stats)
		{
			m_Stats = stats;
		}

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			foreach (CharAttrType stat in m_Stats)
			{
				PassiveRules.Raise(this, buffReceiver.cAttribute, stat, m_Stacks);
			}
		}

		protected void Stack(CharacterResult cr, ActionResult ar, Turn turn)
		{
			m_Stacks++;
			PassiveRules.Grow(this, cr, ar, turn);
		}
	}
}
