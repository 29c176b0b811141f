using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// Clears one debuff or abnormal status from its owner at each turn start, before the owner acts.
	/// </summary>
	public class P1108ClearDebuffBeforeAction : Buff
	{
		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (List<Buff> buffs in buffReceiver.buffDicList.Values)
			{
				foreach (Buff b in buffs)
				{
					if (!b.isPermernent && (b.isDebuff() || b.isAbnormalBuff()))
					{
						buffReceiver.RemoveBuff(b, ar, cr, turn);
						CreateAndSendSimpleDoBuffResult(ar, turn, cr);
						return;
					}
				}
			}
		}
	}
}
