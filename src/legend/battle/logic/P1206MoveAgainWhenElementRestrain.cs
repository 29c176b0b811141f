/*
 * When its owner hits a target of an element that its own restrains, grants the owner an extra
 * next move, at most once per turn ID.
 */
namespace legend.battle.logic
{
	public class P1206MoveAgainWhenElementRestrain : Buff
	{
		/// <summary>
		/// ID of the turn that last gave the extra move.
		/// </summary>
		private int m_Turn;

		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (m_Turn != turn.turnID && Character.Restrict(buffReceiver.cAttribute.Element, whoIsAttacked.cAttribute.Element) == ElementRestrictType.Restricter)
			{
				m_Turn = turn.turnID;
				battleManager.SetExtraNextMove(buffReceiver.PosID);
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
