/*
 * Builds one character's order: GetUsableSlots collects the candidate skill slots, then
 * CreateOrder repeatedly asks ChooseSlot for one and keeps the first whose skill finds targets.
 * Subclasses change the pick by overriding ChooseSlot.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// Uses the highest skill slot that the character can pay for and that has targets; the
	/// normal attack (slot 0) otherwise.
	/// </summary>
	public class SkillPriorityOrderAI : IOrderAI
	{
		public void Init(int aiId)
		{
		}

		protected List<int> GetUsableSlots(Character c)
		{
			List<int> slots = new List<int>();
			for (int i = 0; i < c.GetSkillCount(c.isMirroring); i++)
			{
				Skill s = c.GetSkillBySlot(i, c.isMirroring);
				// Slot 0 is kept whatever its cost, so the normal attack stays a candidate.
				if (i == 0 || s.CanBeReleasedByCharacter(c))
				{
					slots.Add(i);
				}
			}
			return slots;
		}

		protected virtual int ChooseSlot(List<int> slots, BattleManager bm)
		{
			// Slots were added in ascending order, so the last is the highest: [0, 2, 3] gives 3.
			return slots[slots.Count - 1];
		}

		public Order CreateOrder(Character c, BattleManager bm)
		{
			List<int> slots = GetUsableSlots(c);
			Order o = new Order();
			o.characterID = c.PosID;
			while (slots.Count > 0)
			{
				int slot = ChooseSlot(slots, bm);
				List<int> targets = c.GetSkillBySlot(slot, c.isMirroring).GetTargets(c.PosID);
				if (targets != null && targets.Count > 0)
				{
					o.skillSlotID = slot;
					o.targets = targets;
					return o;
				}
				// Dropping the rejected slot makes the loop end: if slot 3 has no targets, [0, 2]
				// gives 2 next.
				slots.Remove(slot);
			}
			// Null when not even slot 0 finds a target.
			return null;
		}
	}
}
