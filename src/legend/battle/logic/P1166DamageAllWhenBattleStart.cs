namespace legend.battle.logic
{
	/// <summary>
	/// At the battle's start each enemy loses buffPercentValue percent of its max HP plus buffRangeValue.
	/// </summary>
	public class P1166DamageAllWhenBattleStart : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (alreadyTriggered)
			{
				return;
			}
			alreadyTriggered = true;
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, false))
			{
				int damage = buffReceiver.BuffAttack(c, PassiveHelper.Amount(c.cAttribute.value[CharAttrType.MaxHP], this), ar, turn, AttributeType.Buff);
				PassiveHelper.Show(this, c, damage, "-", cr, ar, turn);
			}
		}
	}
}
