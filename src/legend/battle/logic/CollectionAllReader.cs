/*
 * Keeps collection-all rows in a single shared lookup keyed by id, filled by Load from a text
 * table, and also exposes the whole dictionary.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class CollectionAllReader
	{
		private static CollectionAllReader m_Instance;
		private Dictionary<int, TXTcollectionall> m_TableDic = new Dictionary<int, TXTcollectionall>();

		public static CollectionAllReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new CollectionAllReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTcollectionall());
			m_TableDic = storage.GetDictionary<TXTcollectionall>(t => t.id);
		}

		/// <summary>
		/// Returns null for an unknown id or before Load has run.
		/// </summary>
		public TXTcollectionall GetTable(int id)
		{
			TXTcollectionall table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		/// <summary>
		/// The dictionary itself; a later Load replaces it, so a reference kept from before then
		/// holds the old data.
		/// </summary>
		public Dictionary<int, TXTcollectionall> TableDic
		{
			get { return m_TableDic; }
		}
	}
}
