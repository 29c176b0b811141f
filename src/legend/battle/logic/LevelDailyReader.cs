/*
 * Loads level daily rows into a dictionary keyed by id, behind one lazily created shared instance,
 * offering single-row lookup by id and the whole dictionary.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class LevelDailyReader
	{
		private static LevelDailyReader m_Instance;
		private Dictionary<int, TXTleveldaily> m_TableDic = new Dictionary<int, TXTleveldaily>();

		public static LevelDailyReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new LevelDailyReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTleveldaily());
			m_TableDic = storage.GetDictionary<TXTleveldaily>(t => t.id);
		}

		public TXTleveldaily GetTable(int id)
		{
			TXTleveldaily table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		public Dictionary<int, TXTleveldaily> GetTableDic()
		{
			return m_TableDic;
		}
	}
}
