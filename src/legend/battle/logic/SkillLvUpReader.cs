/*
 * Loads the skill level-up table keyed by each row's level, not an id, in one shared instance made
 * on the first call, so GetTable's argument is a level and GetLvUpPoint reads the point column of
 * that level's row.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class SkillLvUpReader
	{
		private static SkillLvUpReader m_Instance;
		private Dictionary<int, TXTskill_lvup> m_TableDic = new Dictionary<int, TXTskill_lvup>();

		public static SkillLvUpReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SkillLvUpReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTskill_lvup());
			// Rows are keyed by lv here, so the table holds one row per level.
			m_TableDic = storage.GetDictionary<TXTskill_lvup>(t => t.lv);
		}

		public TXTskill_lvup GetTable(int id)
		{
			TXTskill_lvup table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		/// <summary>
		/// The points that raise a skill from level lv; 0 past the table.
		/// </summary>
		public int GetLvUpPoint(int lv)
		{
			TXTskill_lvup table = GetTable(lv);
			return table == null ? 0 : table.point;
		}
	}
}
