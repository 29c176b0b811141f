namespace legend.battle.logic
{
	/// <summary>
	/// Each hit taken raises defence once more.
	/// </summary>
	public class P1069DefenceUpWhenBeAttacked : Buff
	{
		private int m_Stacks;

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			PassiveRules.Raise(this, buffReceiver.cAttribute, CharAttrType.Defence, m_Stacks);
		}

		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			m_Stacks++;
			PassiveRules.Grow(this, cr, ar, turn);
		}
	}
}
