/*
 * Loads gift rows from a text table into a dictionary keyed by gift_id, held by one lazily created
 * shared instance. Load must run first; until then GetTable finds nothing.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class GiftReader
	{
		private static GiftReader m_Instance;
		private Dictionary<int, TXTgift> m_TableDic = new Dictionary<int, TXTgift>();

		public static GiftReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new GiftReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTgift());
			m_TableDic = storage.GetDictionary<TXTgift>(t => t.gift_id);
		}

		public TXTgift GetTable(int id)
		{
			TXTgift table;
			// TryGetValue leaves table null on a miss, so an unknown id returns null.
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
