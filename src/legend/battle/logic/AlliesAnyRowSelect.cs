/*
 * For automatic choice, the AI tag picks one ally, which is then expanded through the virtual
 * GetTargetsManually; here that gives the ally's row, so ally 4 gives 3 to 5.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// The whole row of the chosen ally.
	/// </summary>
	public class AlliesAnyRowSelect : AlliesSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesAnyRow;
		}

		public override List<int> GetTargets(int charID)
		{
			int target = GetSingleTarget(charID);
			return target == -1 ? null : GetTargetsManually(target, charID);
		}

		public override List<int> GetTargetsManually(int targetID, int charID)
		{
			return GetAliveInRow(targetID);
		}
	}
}
