/*
 * Loads item rows into a dictionary keyed by item_id, behind one lazily created shared instance.
 * Rows are found by id, or gathered by transform_group, which has no index and so is scanned.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class ItemReader
	{
		private static ItemReader m_Instance;
		private Dictionary<int, TXTitem> m_TableDic = new Dictionary<int, TXTitem>();

		public static ItemReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new ItemReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTitem());
			m_TableDic = storage.GetDictionary<TXTitem>(t => t.item_id);
		}

		public TXTitem GetTable(int id)
		{
			TXTitem table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		public List<TXTitem> GetSameTransformGroupTableList(int transformGroup)
		{
			// A fresh list on each call; it is empty when no row has the group, never null.
			List<TXTitem> list = new List<TXTitem>();
			foreach (TXTitem table in m_TableDic.Values)
			{
				if (table.transform_group == transformGroup)
				{
					list.Add(table);
				}
			}
			return list;
		}
	}
}
