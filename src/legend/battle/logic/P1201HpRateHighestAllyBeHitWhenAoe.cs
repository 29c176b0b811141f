namespace legend.battle.logic
{
	/// <summary>
	/// Of an area attack's damage to its owner, buffRangeValue percent goes over to the ally with
	/// the highest HP rate.
	/// </summary>
	public class P1201HpRateHighestAllyBeHitWhenAoe : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (buffReceiver.IsDead || PassiveHelper.IsSingleTarget(ar))
			{
				return;
			}
			Character highest = null;
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, true))
			{
				if (c != buffReceiver && (highest == null || (fix64)c.cAttribute.HP / (fix64)c.cAttribute.value[CharAttrType.MaxHP] > (fix64)highest.cAttribute.HP / (fix64)highest.cAttribute.value[CharAttrType.MaxHP]))
				{
					highest = c;
				}
			}
			int moved = MathHelper.Percentage(cr.damage, buffRangeValue);
			if (highest == null || moved <= 0)
			{
				return;
			}
			buffReceiver.cAttribute.HP = System.Math.Min(buffReceiver.cAttribute.HP + moved, buffReceiver.cAttribute.value[CharAttrType.MaxHP]);
			moved = whoIsAttacking.BuffAttack(highest, moved, ar, turn, (AttributeType)cr.attribute);
			PassiveHelper.Show(this, highest, moved, "-", cr, ar, turn);
		}
	}
}
