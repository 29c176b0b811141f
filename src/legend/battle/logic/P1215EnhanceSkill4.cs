/*
 * When created, looks up the creator's skill in slot 3. It sets the duration of every buff
 * attached to that skill to buffRangeValue.
 */
using System;
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class P1215EnhanceSkill4 : Buff
	{
		public P1215EnhanceSkill4()
		{
		}
		
		public override void SetTriggerType()
		{
			this.triggerType = BuffTriggerType.NoTrigger;
		}
		
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Skill skillBySlot = this.buffCreator.GetSkillBySlot(3, false);
			// With no skill in that slot, the buff changes nothing.
			if (skillBySlot != null)
			{
				// This manual enumerator with Dispose in finally behaves as a foreach over
				// buffList.
				List<Buff>.Enumerator enumerator = skillBySlot.buffList.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Buff buff = enumerator.Current;
						buff.duration = this.buffRangeValue;
					}
				}
				finally
				{
					((IDisposable)enumerator).Dispose();
				}
			}
		}
	}
}
