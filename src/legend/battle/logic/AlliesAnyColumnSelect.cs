using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// The chosen ally and the one in front of or behind it.
	/// </summary>
	public class AlliesAnyColumnSelect : AlliesAnyRowSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesAnyColumn;
		}

		public override List<int> GetTargetsManually(int targetID, int charID)
		{
			return GetAliveInColumn(targetID);
		}
	}
}
