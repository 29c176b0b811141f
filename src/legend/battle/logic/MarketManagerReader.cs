/*
 * Loads market manager rows into a dictionary keyed by id, behind one lazily created shared
 * instance, and offers no single-row lookup: GetMarketList returns the whole live dictionary.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class MarketManagerReader
	{
		private static MarketManagerReader m_Instance;
		private Dictionary<int, TXTmarketmanager> m_TableDic = new Dictionary<int, TXTmarketmanager>();

		public static MarketManagerReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new MarketManagerReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTmarketmanager());
			m_TableDic = storage.GetDictionary<TXTmarketmanager>(t => t.id);
		}

		public Dictionary<int, TXTmarketmanager> GetMarketList()
		{
			return m_TableDic;
		}
	}
}
