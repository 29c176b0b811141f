namespace legend.battle.logic
{
	/// <summary>
	/// Strength up by buffPercentValue percent plus buffRangeValue, and y more per cent of critical
	/// chance against enemies.
	/// </summary>
	public class P1185AttackUpAndCriticalHitMoreEnemy : Buff
	{
		public override void SetTriggerType()
		{
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.Strength] += PassiveHelper.Amount(buffReceiver.cAttribute.baseValue[CharAttrType.Strength], this);
		}

		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrTheOther.posID / 6 != attrWhoHasBuff.posID / 6)
			{
				attrWhoHasBuff.aaData.critical += (fix64)y;
			}
		}
	}
}
