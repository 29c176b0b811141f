namespace legend.battle.logic
{
	/// <summary>
	/// Each dodge adds buffRangeValue percent to its owner's damage, up to y percent.
	/// </summary>
	public class P1175DamageUpWhenDodge : Buff
	{
		private int m_Percent;

		public override void DoWhenDodge(CharacterResult cr, ActionResult ar, Turn turn)
		{
			m_Percent += buffRangeValue;
			if (y > 0 && m_Percent > y)
			{
				m_Percent = y;
			}
			CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}

		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			PassiveRules.AddDamage(attrWhoHasBuff, m_Percent);
		}
	}
}
