/*
 * Keeps buff type rows in a single shared lookup keyed by id, filled by Load from a text table.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class BuffTypeReader
	{
		private static BuffTypeReader m_Instance;
		private Dictionary<int, TXTbuff_type> m_TableDic = new Dictionary<int, TXTbuff_type>();

		public static BuffTypeReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new BuffTypeReader();
			}
			return m_Instance;
		}

		/// <summary>
		/// Must run before GetTable returns anything; each call replaces the whole dictionary.
		/// </summary>
		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTbuff_type());
			m_TableDic = storage.GetDictionary<TXTbuff_type>(t => t.id);
		}

		/// <summary>
		/// Returns null when the id is not in the table.
		/// </summary>
		public TXTbuff_type GetTable(int id)
		{
			TXTbuff_type table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
