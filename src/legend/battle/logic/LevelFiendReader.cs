/*
 * Loads level fiend rows into a dictionary keyed by id, behind one lazily created shared instance;
 * rows are read by id or as a list.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class LevelFiendReader
	{
		private static LevelFiendReader m_Instance;
		private Dictionary<int, TXTlevelfiend> m_TableDic = new Dictionary<int, TXTlevelfiend>();

		public static LevelFiendReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new LevelFiendReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTlevelfiend());
			m_TableDic = storage.GetDictionary<TXTlevelfiend>(t => t.id);
		}

		public List<TXTlevelfiend> GetTableList()
		{
			// Copies the values, so callers may change the list without touching the stored
			// dictionary.
			return new List<TXTlevelfiend>(m_TableDic.Values);
		}

		public TXTlevelfiend GetTable(int id)
		{
			TXTlevelfiend table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
