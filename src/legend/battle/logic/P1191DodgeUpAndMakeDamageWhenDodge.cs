namespace legend.battle.logic
{
	/// <summary>
	/// Dodge up by buffRangeValue; a dodged attacker takes buffPercentValue percent of the owner's
	/// strength.
	/// </summary>
	public class P1191DodgeUpAndMakeDamageWhenDodge : Buff
	{
		public override void SetTriggerType()
		{
			isAttributeBuff = true;
		}

		public override void DoAttribute()
		{
			buffReceiver.cAttribute.value[CharAttrType.DodgePlus] += buffRangeValue;
		}

		public override void DoWhenDodge(CharacterResult cr, ActionResult ar, Turn turn)
		{
			int damage = MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.Strength], buffPercentValue);
			damage = buffReceiver.BuffAttack(whoIsAttacking, damage, ar, turn, AttributeType.Physical);
			PassiveHelper.Show(this, whoIsAttacking, damage, "-", cr, ar, turn);
		}
	}
}
