/*
 * Loads level activity rows into a dictionary keyed by id, behind one lazily created shared
 * instance. Load replaces the dictionary wholesale, so rows from an earlier load are dropped;
 * GetTable returns null for an unknown id.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class LevelActivityReader
	{
		private static LevelActivityReader m_Instance;
		private Dictionary<int, TXTlevelactivity> m_TableDic = new Dictionary<int, TXTlevelactivity>();

		public static LevelActivityReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new LevelActivityReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTlevelactivity());
			m_TableDic = storage.GetDictionary<TXTlevelactivity>(t => t.id);
		}

		public TXTlevelactivity GetTable(int id)
		{
			TXTlevelactivity table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
