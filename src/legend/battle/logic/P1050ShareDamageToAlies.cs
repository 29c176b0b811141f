using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// Hit, it passes buffPercentValue percent of the HP lost on to its living allies, split evenly.
	/// </summary>
	public class P1050ShareDamageToAlies : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			List<Character> allies = PassiveRules.Living(battleManager, buffReceiver, true);
			allies.Remove(buffReceiver);
			if (buffReceiver.IsDead || allies.Count == 0)
			{
				return;
			}
			int share = MathHelper.Percentage(PassiveRules.Taken(ar, buffReceiver.PosID, true), buffPercentValue);
			buffReceiver.cAttribute.HP += share;
			foreach (Character c in allies)
			{
				PassiveRules.Strike(this, buffReceiver, c, share / allies.Count, cr, ar, turn);
			}
		}
	}
}
