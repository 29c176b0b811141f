/*
 * Keeps the raid boss table, loaded from a text file and keyed by id, in one shared instance made
 * on the first call; GetTable gives null when the id has no row, including before any Load.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class RaidBossReader
	{
		private static RaidBossReader m_Instance;
		private Dictionary<int, TXTraidboss> m_TableDic = new Dictionary<int, TXTraidboss>();

		public static RaidBossReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new RaidBossReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTraidboss());
			m_TableDic = storage.GetDictionary<TXTraidboss>(t => t.id);
		}

		public TXTraidboss GetTable(int id)
		{
			TXTraidboss table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
