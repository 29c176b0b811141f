/*
 * Keeps forge rows in a single shared lookup keyed first by group and then by part, filled by Load
 * from a text table. It offers a lookup by both keys and a flat list of every row.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class ForgeListReader
	{
		private static ForgeListReader m_Instance;
		private MultiKeyDictionary<int, int, TXTforge_list> m_MultiDic = new MultiKeyDictionary<int, int, TXTforge_list>();

		public static ForgeListReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new ForgeListReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTforge_list());
			// The first key is group and the second is part, matching the order of GetTable's
			// arguments.
			m_MultiDic = storage.GetMultiKeyDictionary<TXTforge_list>(t => t.group, t => t.part);
		}

		/// <summary>
		/// Builds a new list on each call, in the order the dictionaries enumerate, which is not
		/// sorted by id or part; changing the list leaves the reader unchanged.
		/// </summary>
		public List<TXTforge_list> GetRows()
		{
			List<TXTforge_list> rows = new List<TXTforge_list>();
			foreach (Dictionary<int, TXTforge_list> parts in m_MultiDic.Values)
			{
				rows.AddRange(parts.Values);
			}
			return rows;
		}

		/// <summary>
		/// The row of a forge group (one a quality) for an equipment part; a row's id names it alone.
		/// </summary>
		public TXTforge_list GetTable(int group, int part)
		{
			// Returns null when the group and part pair is absent, without indexing into the
			// nested dictionaries.
			if (!m_MultiDic.ContainsKey(group, part))
			{
				return null;
			}
			return m_MultiDic[group][part];
		}
	}
}
