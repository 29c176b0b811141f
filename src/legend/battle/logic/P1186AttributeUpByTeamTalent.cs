using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// Core stats up by buffRangeValue percent for each living ally of its owner's talent (the
	/// character table's type).
	/// </summary>
	public class P1186AttributeUpByTeamTalent : Buff
	{
		private int m_Allies;

		public override void SetTriggerType()
		{
			isAttributeBuff = true;
		}

		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			int talent = CharacterReader.GetInstance().GetTable((int)buffReceiver.cType).type;
			m_Allies = PassiveRules.Living(battleManager, buffReceiver, true).FindAll(c => c != buffReceiver && CharacterReader.GetInstance().GetTable((int)c.cType).type == talent).Count;
			buffReceiver.DoAttributeChangeByBuff();
		}

		public override void DoAttribute()
		{
			foreach (CharAttrType t in new[] { CharAttrType.Strength, CharAttrType.Defence, CharAttrType.Intelligent, CharAttrType.Resistence })
			{
				buffReceiver.cAttribute.value[t] += MathHelper.Percentage(buffReceiver.cAttribute.baseValue[t], buffRangeValue * m_Allies);
			}
		}
	}
}
