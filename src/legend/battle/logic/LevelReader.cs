/*
 * Loads level rows from one text table into two indexes, a dictionary by id and a two-key
 * dictionary by id and difficulty, both rebuilt on each Load and held by one lazily created shared
 * instance.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class LevelReader
	{
		private static LevelReader m_Instance;
		private Dictionary<int, TXTlevel> m_TableDic = new Dictionary<int, TXTlevel>();
		private MultiKeyDictionary<int, int, TXTlevel> m_MultiDic = new MultiKeyDictionary<int, int, TXTlevel>();

		public static LevelReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new LevelReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTlevel());
			m_TableDic = storage.GetDictionary<TXTlevel>(t => t.id);
			m_MultiDic = storage.GetMultiKeyDictionary<TXTlevel>(t => t.id, t => t.difficulty);
		}

		public TXTlevel GetTable(int id)
		{
			TXTlevel table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		public TXTlevel GetTable(int id, int difficulty)
		{
			// Checks both keys first, so a missing id or difficulty returns null instead of
			// reaching the indexer.
			if (!m_MultiDic.ContainsKey(id, difficulty))
			{
				return null;
			}
			return m_MultiDic[id][difficulty];
		}
	}
}
