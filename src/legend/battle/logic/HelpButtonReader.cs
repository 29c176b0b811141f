/*
 * Loads help button rows into a dictionary keyed by each row's group value, not an id, behind one
 * lazily created shared instance; Load must run before GetTable.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class HelpButtonReader
	{
		private static HelpButtonReader m_Instance;
		private Dictionary<int, TXThelp_button> m_TableDic = new Dictionary<int, TXThelp_button>();

		public static HelpButtonReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new HelpButtonReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXThelp_button());
			m_TableDic = storage.GetDictionary<TXThelp_button>(t => t.group);
		}

		public TXThelp_button GetTable(int id)
		{
			TXThelp_button table;
			// The id argument is matched against group; a miss returns null.
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
