/*
 * Makes the targets of a skill every character the caster could select.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// Every enemy that the skill's range reaches.
	/// </summary>
	public class EnemyAllSelect : Skill
	{
		public override TargetChooseType GetTargetChooseType()
		{
			return TargetChooseType.EnemyAll;
		}

		/// <summary>
		/// Returns null instead of an empty list when nothing can be selected; GPlayer.GetOrder
		/// turns a null target list into no order.
		/// </summary>
		public override List<int> GetTargets(int charID)
		{
			List<int> list = GetAllTargetsThatCouldBeSelected(charID);
			return list.Count > 0 ? list : null;
		}

		/// <summary>
		/// Ignores targetID, because a manual pick still takes every selectable target; the list
		/// returned here can be empty.
		/// </summary>
		public override List<int> GetTargetsManually(int targetID, int charID)
		{
			return GetAllTargetsThatCouldBeSelected(charID);
		}
	}
}
