using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// The receiver strikes the skill's target at once with its normal attack, buffPercentValue attack stronger.
	/// </summary>
	public class B47AttackNow : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (ar == null || ar.order == null || buffReceiver.IsDead || buffReceiver.HasCanNotMoveBuff() || buffThirdTarget == null || buffThirdTarget == buffReceiver || buffThirdTarget.IsDead)
			{
				return;
			}
			Order order = new Order();
			order.characterID = buffReceiver.PosID;
			order.orderType = OrderType.Athena;
			order.attackNowBuff = this;
			order.targets = new List<int> { buffThirdTarget.PosID };
			order.originalOrder = ar.order;
			ar.order.childOrders.Add(order);
		}
	}
}
