/*
 * Works like the single-ally choice, but the caster is removed from the candidates, so a caster
 * who is the only one alive gets null.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class AlliesSingleWithOutSelfSelect : AlliesSingleSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesSingleWithOutSelf;
		}

		public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
		{
			List<int> list = GetAliveAllies(charID);
			list.Remove(charID);
			return list;
		}
	}
}
