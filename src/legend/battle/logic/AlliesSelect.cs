using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// The base of the selectors that pick living characters on the caster's own side.
	/// </summary>
	public abstract class AlliesSelect : Skill
	{
		protected List<int> GetAlive(int from, int to, int step)
		{
			List<int> list = new List<int>();
			for (int i = from; i < to; i += step)
			{
				Character c = battleManager.GetCharacter(i);
				if (c != null && !c.IsDeadOrStone())
				{
					list.Add(i);
				}
			}
			return list;
		}

		protected List<int> GetAliveAllies(int charID)
		{
			return GetAlive(charID / 6 * 6, charID / 6 * 6 + 6, 1);
		}

		protected List<int> GetAliveInRow(int pos)
		{
			return GetAlive(pos / 3 * 3, pos / 3 * 3 + 3, 1);
		}

		protected List<int> GetAliveInColumn(int pos)
		{
			return GetAlive(pos / 6 * 6 + pos % 3, pos / 6 * 6 + 6, 3);
		}

		public override List<int> GetAllTargetsThatCouldBeSelected(int charID)
		{
			return GetAliveAllies(charID);
		}

		/// <summary>
		/// One ally picked by the skill's AI tag, or null when none lives.
		/// </summary>
		protected int GetSingleTarget(int charID)
		{
			List<int> targets = GetAllTargetsThatCouldBeSelected(charID);
			if (targets.Count == 0)
			{
				return -1;
			}
			return GetTargetByOrderAILogic(battleManager.GetCharacter(charID), targets);
		}

		protected static List<int> NullIfEmpty(List<int> list)
		{
			return list.Count > 0 ? list : null;
		}
	}
}
