using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// One character's action in a turn: the skill slot and, when given, its targets.
	/// </summary>
	public class Order
	{
		public int characterID;
		public int skillSlotID;
		public OrderType orderType = OrderType.ComplexAttack;
		public List<int> targets;
		public Buff attackNowBuff;
		public Order originalOrder;
		public List<Order> childOrders = new List<Order>();
		public ActionResult ar;
		public int athenaAttackGuardPos = -1;
		public bool IsFirstOrder;
		public bool IsLastOrder;
		public int lastOrderCharID = -1;
	}
}
