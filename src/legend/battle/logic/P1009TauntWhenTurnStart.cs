namespace legend.battle.logic
{
	/// <summary>
	/// At each turn start it taunts every enemy.
	/// </summary>
	public class P1009TauntWhenTurnStart : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, false))
			{
				PassiveHelper.Give(this, BuffType.Taunt, c, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
