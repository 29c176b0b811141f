/*
 * Keeps personal collection rows in a single shared lookup keyed by id, filled by Load from a text
 * table, and also exposes the whole dictionary.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class CollectionPersonalReader
	{
		private static CollectionPersonalReader m_Instance;
		private Dictionary<int, TXTcollectionpersonal> m_TableDic = new Dictionary<int, TXTcollectionpersonal>();

		public static CollectionPersonalReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new CollectionPersonalReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTcollectionpersonal());
			m_TableDic = storage.GetDictionary<TXTcollectionpersonal>(t => t.id);
		}

		/// <summary>
		/// Returns null for an unknown id or before Load has run.
		/// </summary>
		public TXTcollectionpersonal GetTable(int id)
		{
			TXTcollectionpersonal table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		/// <summary>
		/// The dictionary itself; callers that edit it change what GetTable returns until the next
		/// Load replaces it.
		/// </summary>
		public Dictionary<int, TXTcollectionpersonal> TableDic
		{
			get { return m_TableDic; }
		}
	}
}
