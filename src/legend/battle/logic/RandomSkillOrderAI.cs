/*
 * Overrides the slot choice: one of the offered slots, picked by the battle's own random
 * generator.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class RandomSkillOrderAI : SkillPriorityOrderAI
	{
		protected override int ChooseSlot(List<int> slots, BattleManager bm)
		{
			return slots[bm.GetRandomG().nextInt(0, slots.Count)];
		}
	}
}
