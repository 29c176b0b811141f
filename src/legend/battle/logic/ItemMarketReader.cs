/*
 * Loads item market rows into a dictionary keyed by id, behind one lazily created shared instance;
 * GetTable looks up one row or returns null, and GetTables exposes all rows.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class ItemMarketReader
	{
		private static ItemMarketReader m_Instance;
		private Dictionary<int, TXTitemmarket> m_TableDic = new Dictionary<int, TXTitemmarket>();

		public static ItemMarketReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new ItemMarketReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTitemmarket());
			m_TableDic = storage.GetDictionary<TXTitemmarket>(t => t.id);
		}

		public TXTitemmarket GetTable(int id)
		{
			TXTitemmarket table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		public Dictionary<int, TXTitemmarket>.ValueCollection GetTables()
		{
			// The view belongs to the current dictionary, so it goes stale after another Load.
			return m_TableDic.Values;
		}
	}
}
