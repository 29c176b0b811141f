namespace legend.battle.logic
{
	public class P1182AllDownResistenceWhenDies : Buff
	{
		public override void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveHelper.Living(battleManager, 1 - buffReceiver.PosID / 6))
			{
				PassiveHelper.Give(this, BuffType.ReduceResistence, c, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
