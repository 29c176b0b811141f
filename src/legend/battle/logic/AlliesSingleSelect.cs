/*
 * Automatic choice returns the one ally picked by GetSingleTarget in a one-item list, or null when
 * it finds none.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class AlliesSingleSelect : AlliesSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesSingle;
		}

		public override List<int> GetTargets(int charID)
		{
			int target = GetSingleTarget(charID);
			return target == -1 ? null : new List<int> { target };
		}
	}
}
