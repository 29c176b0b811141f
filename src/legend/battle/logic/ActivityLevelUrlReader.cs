/*
 * Holds the activitylevelurl table in one lazily created instance. Load replaces its dictionary
 * with rows keyed by group, not by an id, so GetTable's argument is a group number and an unknown
 * one gives null.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class ActivityLevelUrlReader
	{
		private static ActivityLevelUrlReader m_Instance;
		private Dictionary<int, TXTactivitylevelurl> m_TableDic = new Dictionary<int, TXTactivitylevelurl>();

		public static ActivityLevelUrlReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new ActivityLevelUrlReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTactivitylevelurl());
			m_TableDic = storage.GetDictionary<TXTactivitylevelurl>(t => t.group);
		}

		public TXTactivitylevelurl GetTable(int id)
		{
			TXTactivitylevelurl table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
