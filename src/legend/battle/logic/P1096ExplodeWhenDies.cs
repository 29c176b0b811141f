namespace legend.battle.logic
{
	/// <summary>
	/// Killed, it explodes: every enemy takes buffPercentValue percent of its MaxHP plus buffRangeValue.
	/// </summary>
	public class P1096ExplodeWhenDies : Buff
	{
		public override void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			int damage = MathHelper.Percentage(buffReceiver.cAttribute.value[CharAttrType.MaxHP], buffPercentValue) + buffRangeValue;
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, false))
			{
				PassiveRules.Strike(this, buffReceiver, c, damage, cr, ar, turn);
			}
		}
	}
}
