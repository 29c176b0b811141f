using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// The living allies of the front row, or of the back row once the front row is gone.
	/// </summary>
	public class AlliesFrontRowSelect : AlliesSelect
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.AlliesFrontRow;
		}

		protected virtual int GetRowStart(int charID)
		{
			return charID / 6 * 6;
		}

		public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
		{
			int first = GetRowStart(charID);
			List<int> list = GetAliveInRow(first);
			if (list.Count == 0)
			{
				list = GetAliveInRow(first % 6 == 0 ? first + 3 : first - 3);
			}
			return list;
		}

		public override List<int> GetTargets(int charID)
		{
			return NullIfEmpty(GetAllTargetsThatCouldBeSelected(charID));
		}

		public override List<int> GetTargetsManually(int targetID, int charID)
		{
			return GetAllTargetsThatCouldBeSelected(charID);
		}
	}
}
