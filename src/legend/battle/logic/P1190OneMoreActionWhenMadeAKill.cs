/*
 * On a kill, grants its owner an extra next move, at most once per turn.
 */
namespace legend.battle.logic
{
	public class P1190OneMoreActionWhenMadeAKill : Buff
	{
		/// <summary>
		/// Turn of the last grant; a second kill in the same turn finds it equal and grants
		/// nothing.
		/// </summary>
		private int m_Turn;

		public override void SetTriggerType()
		{
			triggerType = BuffTriggerType.WhenKillSomeOne;
		}

		public override void DoWhenKillSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (m_Turn != turn.turnID)
			{
				m_Turn = turn.turnID;
				battleManager.SetExtraNextMove(buffReceiver.PosID);
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
