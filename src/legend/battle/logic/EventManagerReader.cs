/*
 * Keeps event manager rows in a single shared lookup keyed by id, filled by Load from a text
 * table.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class EventManagerReader
	{
		private static EventManagerReader m_Instance;
		private Dictionary<int, TXTeventmanager> m_TableDic = new Dictionary<int, TXTeventmanager>();

		public static EventManagerReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new EventManagerReader();
			}
			return m_Instance;
		}

		/// <summary>
		/// Each call builds a new dictionary from the file and replaces the old one.
		/// </summary>
		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTeventmanager());
			m_TableDic = storage.GetDictionary<TXTeventmanager>(t => t.id);
		}

		/// <summary>
		/// Returns null when the id is missing or Load has not run.
		/// </summary>
		public TXTeventmanager GetTable(int id)
		{
			TXTeventmanager table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
