namespace legend.battle.logic
{
	/// <summary>
	/// At each turn start one core stat, drawn at random, is raised for the turn.
	/// </summary>
	public class P1038Mutations : Buff
	{
		private static readonly CharAttrType[] s_Stats = { CharAttrType.Strength, CharAttrType.Defence, CharAttrType.Intelligent, CharAttrType.Resistence, CharAttrType.Speed };
		private int m_Stat = -1;

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.NoTrigger;
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			if (m_Stat >= 0)
			{
				PassiveRules.Raise(this, buffReceiver.cAttribute, s_Stats[m_Stat], 1);
			}
		}

		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			m_Stat = battleManager.GetRandomG().nextInt(0, s_Stats.Length);
			PassiveRules.Grow(this, cr, ar, turn);
		}
	}
}
