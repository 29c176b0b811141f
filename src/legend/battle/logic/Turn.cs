/*
 * A plain record of one turn that battle code fills in: PassiveHelper.Show appends turn-start
 * results through AddBuffResultAtStart, and P1206 uses turnID to act once per turn. The lists
 * start empty, and nothing here clears them.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// One round: what happened at its start, then each action in order.
	/// </summary>
	public class Turn
	{
		public int turnID;
		public List<BuffChangeAfterAction> buffChangeList = new List<BuffChangeAfterAction>();
		public List<BuffChangeAfterAction> buffRemoveListWhenBattleEnds = new List<BuffChangeAfterAction>();
		public List<DoBuffResult> buffResultListAtStart = new List<DoBuffResult>();
		public List<ActionResult> actionResultList = new List<ActionResult>();
		public Order currentOrder;

		public Turn(int id)
		{
			turnID = id;
		}

		public void AddBuffResultAtStart(DoBuffResult result)
		{
			buffResultListAtStart.Add(result);
		}

		public Order GetCurrentOrder()
		{
			return currentOrder;
		}
	}
}
