/*
 * Targets the living allies in the caster's own row, whatever target was chosen. Caster 7 gives 6
 * to 8, and automatic choice gives null if none lives.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class AlliesSameRowSelect : AlliesSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesSameRow;
		}

		public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
		{
			return GetAliveInRow(charID);
		}

		public override List<int> GetTargets(int charID)
		{
			return NullIfEmpty(GetAliveInRow(charID));
		}

		public override List<int> GetTargetsManually(int targetID, int charID)
		{
			return GetAliveInRow(charID);
		}
	}
}
