/*
 * Loads level prop rows into a dictionary keyed by id, behind one lazily created shared instance;
 * GetTable finds one row or null, and GetTableDic returns the dictionary itself.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class LevelPropReader
	{
		private static LevelPropReader m_Instance;
		private Dictionary<int, TXTlevelprop> m_TableDic = new Dictionary<int, TXTlevelprop>();

		public static LevelPropReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new LevelPropReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTlevelprop());
			m_TableDic = storage.GetDictionary<TXTlevelprop>(t => t.id);
		}

		public TXTlevelprop GetTable(int id)
		{
			TXTlevelprop table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		public Dictionary<int, TXTlevelprop> GetTableDic()
		{
			return m_TableDic;
		}
	}
}
