namespace legend.battle.logic
{
	/// <summary>
	/// Once a turn, its hit earns it another action.
	/// </summary>
	public class P1041AnotherAttack : Buff
	{
		private int m_TurnID;

		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (m_TurnID != turn.turnID)
			{
				m_TurnID = turn.turnID;
				battleManager.SetExtraNextMove(buffReceiver.PosID);
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
