/*
 * Loads iap event rows into a dictionary keyed by event_id, behind one lazily created shared
 * instance; the rows are read only as a whole, through GetTables.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class IapEventReader
	{
		private static IapEventReader m_Instance;
		private Dictionary<int, TXTiap_event> m_TableDic = new Dictionary<int, TXTiap_event>();

		public static IapEventReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new IapEventReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTiap_event());
			m_TableDic = storage.GetDictionary<TXTiap_event>(t => t.event_id);
		}

		public Dictionary<int, TXTiap_event>.ValueCollection GetTables()
		{
			// Rows come in dictionary order; nothing sorts them by event_id.
			return m_TableDic.Values;
		}
	}
}
