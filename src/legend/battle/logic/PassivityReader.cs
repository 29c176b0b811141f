/*
 * Loads the passivity table from a text file into a dictionary keyed by row id, behind one shared
 * instance made on the first call; GetTable gives null for an id not loaded.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class PassivityReader
	{
		private static PassivityReader m_Instance;
		private Dictionary<int, TXTpassivity> m_TableDic = new Dictionary<int, TXTpassivity>();

		public static PassivityReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new PassivityReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTpassivity());
			// Each Load replaces the whole dictionary, so rows from an earlier load do not carry
			// over.
			m_TableDic = storage.GetDictionary<TXTpassivity>(t => t.id);
		}

		public TXTpassivity GetTable(int id)
		{
			TXTpassivity table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
