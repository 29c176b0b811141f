/*
 * When the holder is killed, every living enemy gets a Posion buff carrying buffRangeValue.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Killed, it poisons every enemy.
	/// </summary>
	public class P1079PosionThemAllWhenBeKilled : Buff
	{
		public override void DoWhenBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, false))
			{
				PassiveHelper.Give(this, BuffType.Posion, c, buffRangeValue, cr, ar, turn);
			}
		}
	}
}
