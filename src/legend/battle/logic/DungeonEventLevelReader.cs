/*
 * Keeps dungeon event rows in a single shared lookup keyed first by dungeon_lv and then by
 * level_id, filled by Load from a text table.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class DungeonEventLevelReader
	{
		private static DungeonEventLevelReader m_Instance;
		private MultiKeyDictionary<int, int, TXTdungeonlevel_event> m_MultiDic = new MultiKeyDictionary<int, int, TXTdungeonlevel_event>();

		public static DungeonEventLevelReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new DungeonEventLevelReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTdungeonlevel_event());
			m_MultiDic = storage.GetMultiKeyDictionary<TXTdungeonlevel_event>(t => t.dungeon_lv, t => t.level_id);
		}

		/// <summary>
		/// Checks the pair first and returns null when it is absent, instead of indexing into the
		/// nested dictionaries.
		/// </summary>
		public TXTdungeonlevel_event GetTable(int dungeonLv, int levelId)
		{
			if (!m_MultiDic.ContainsKey(dungeonLv, levelId))
			{
				return null;
			}
			return m_MultiDic[dungeonLv][levelId];
		}
	}
}
