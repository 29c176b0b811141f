/*
 * When its owner is killed, gives each living character on the other side a ReduceResistence buff
 * of buffRangeValue.
 */
namespace legend.battle.logic
{
	public class P1182AllDownResistenceWhenDies : Buff
	{
		public override void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, false))
			{
				PassiveHelper.Give(this, BuffType.ReduceResistence, c, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
