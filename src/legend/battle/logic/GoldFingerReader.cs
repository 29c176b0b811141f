/*
 * Holds gold finger rows from a text table in a dictionary keyed by id, behind one lazily created
 * shared instance. Load replaces the whole dictionary, GetTable returns null for an unknown id,
 * and GetTables exposes every row.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class GoldFingerReader
	{
		private static GoldFingerReader m_Instance;
		private Dictionary<int, TXTgold_finger> m_TableDic = new Dictionary<int, TXTgold_finger>();

		public static GoldFingerReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new GoldFingerReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTgold_finger());
			m_TableDic = storage.GetDictionary<TXTgold_finger>(t => t.id);
		}

		public TXTgold_finger GetTable(int id)
		{
			TXTgold_finger table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		public Dictionary<int, TXTgold_finger>.ValueCollection GetTables()
		{
			// The view is tied to the current dictionary, so after another Load it still shows the
			// old rows.
			return m_TableDic.Values;
		}
	}
}
