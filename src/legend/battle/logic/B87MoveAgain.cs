/*
 * Queues one extra move for the receiver's position, then shows that the buff acted.
 */
namespace legend.battle.logic
{
	public class B87MoveAgain : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			battleManager.SetExtraNextMove(buffReceiver.PosID);
			CreateAndSendSimpleDoBuffResult(ar, turn, cr);
		}
	}
}
