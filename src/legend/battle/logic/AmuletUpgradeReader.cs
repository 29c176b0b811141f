/*
 * Holds the amulet_upgrade table in one lazily created instance. Load replaces the dictionary with
 * rows keyed by rare, so GetTable expects a rare value and returns null for one not loaded.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class AmuletUpgradeReader
	{
		private static AmuletUpgradeReader m_Instance;
		private Dictionary<int, TXTamulet_upgrade> m_TableDic = new Dictionary<int, TXTamulet_upgrade>();

		public static AmuletUpgradeReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new AmuletUpgradeReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTamulet_upgrade());
			m_TableDic = storage.GetDictionary<TXTamulet_upgrade>(t => t.rare);
		}

		public TXTamulet_upgrade GetTable(int id)
		{
			TXTamulet_upgrade table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
