/*
 * On creation it marks each living enemy. Before every turn it makes those enemies recompute their
 * attributes, so the per-turn cut below is applied again.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Every enemy's attack falls further with each turn passed.
	/// </summary>
	public class P1066DeEnemiesByTurnUp : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, false))
			{
				PassiveRules.Mark(this, c);
			}
		}

		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, false))
			{
				c.DoAttributeChangeByBuff();
			}
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			// The factor is 1 minus the turn number. Turn 1 gives 0 (no cut), and turn 4 gives -3.
			PassiveRules.Raise(this, c.cAttribute, CharAttrType.Strength, 1 - battleManager.GPlayer.GetCurrentTurn().turnID);
		}
	}
}
