/*
 * Holds the ai table in one lazily created instance. Load reads the file and replaces the
 * dictionary with rows keyed by id, and GetTable returns null for an id not loaded.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class AIReader
	{
		private static AIReader m_Instance;
		private Dictionary<int, TXTai> m_TableDic = new Dictionary<int, TXTai>();

		public static AIReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new AIReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTai());
			m_TableDic = storage.GetDictionary<TXTai>(t => t.id);
		}

		public TXTai GetTable(int id)
		{
			TXTai table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
