/*
 * Targets every living ally on the caster's side. Automatic choice yields null when none lives,
 * and manual choice yields an empty list.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class AlliesAllSelect : AlliesSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesAll;
		}

		public override List<int> GetTargets(int charID)
		{
			return NullIfEmpty(GetAliveAllies(charID));
		}

		public override List<int> GetTargetsManually(int targetID, int charID)
		{
			return GetAliveAllies(charID);
		}
	}
}
