/*
 * Groups the skill table's rows by skill id, then by level, in one shared instance made on the
 * first call; GetTable gives null when either the id or the level is missing, and for every lookup
 * before Load.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// The skill table, one row per skill and level.
	/// </summary>
	public class SkillReader
	{
		private static SkillReader m_Instance;
		private Dictionary<int, Dictionary<int, TXTskill>> m_TableDic = new Dictionary<int, Dictionary<int, TXTskill>>();

		public static SkillReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SkillReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTskill());
			Dictionary<int, Dictionary<int, TXTskill>> dic = new Dictionary<int, Dictionary<int, TXTskill>>();
			foreach (TXTskill row in storage.GetList<TXTskill>())
			{
				if (!dic.ContainsKey(row.id))
				{
					dic.Add(row.id, new Dictionary<int, TXTskill>());
				}
				// A later row with the same id and level replaces the earlier one rather than
				// throwing.
				dic[row.id][row.lv] = row;
			}
			// The new lookup replaces the old one only after every row has been read.
			m_TableDic = dic;
		}

		public TXTskill GetTable(int id, int lv)
		{
			Dictionary<int, TXTskill> levels;
			TXTskill table = null;
			if (m_TableDic.TryGetValue(id, out levels))
			{
				levels.TryGetValue(lv, out table);
			}
			return table;
		}
	}
}
