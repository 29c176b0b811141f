/*
 * Loads iap rows into a dictionary keyed by id, behind one lazily created shared instance. A row
 * is found by id through the dictionary, or by its iap_id_android string with a linear scan.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class IapReader
	{
		private static IapReader m_Instance;
		private Dictionary<int, TXTiap> m_TableDic = new Dictionary<int, TXTiap>();

		public static IapReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new IapReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTiap());
			m_TableDic = storage.GetDictionary<TXTiap>(t => t.id);
		}

		public TXTiap GetTable(string iapid)
		{
			// The first row whose iap_id_android equals iapid wins; if none does, the result is
			// null.
			foreach (TXTiap table in m_TableDic.Values)
			{
				if (table.iap_id_android == iapid)
				{
					return table;
				}
			}
			return null;
		}

		public TXTiap GetTable(int id)
		{
			TXTiap table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		public Dictionary<int, TXTiap>.ValueCollection.Enumerator GetEnumerator()
		{
			return m_TableDic.Values.GetEnumerator();
		}
	}
}
