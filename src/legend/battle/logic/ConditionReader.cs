/*
 * Keeps condition rows in a single shared lookup keyed by id, filled by Load from a text table,
 * with a helper that returns a condition's description text.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class ConditionReader
	{
		private static ConditionReader m_Instance;
		private Dictionary<int, TXTcondition> m_TableDic = new Dictionary<int, TXTcondition>();

		public static ConditionReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new ConditionReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTcondition());
			m_TableDic = storage.GetDictionary<TXTcondition>(t => t.id);
		}

		/// <summary>
		/// Returns null when the id is missing.
		/// </summary>
		public TXTcondition GetTable(int id)
		{
			TXTcondition table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		/// <summary>
		/// Returns an empty string rather than null for an unknown id, so callers can show the
		/// result as it is.
		/// </summary>
		public string GetConditionDesc(int id)
		{
			TXTcondition table = GetTable(id);
			return table == null ? string.Empty : table.description;
		}
	}
}
