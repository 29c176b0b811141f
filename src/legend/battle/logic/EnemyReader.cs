/*
 * Keeps enemy rows in a single shared lookup keyed by id, filled by Load from a text table;
 * CharacterAttribute reads an enemy's stats from here.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class EnemyReader
	{
		private static EnemyReader m_Instance;
		private Dictionary<int, TXTenemy> m_TableDic = new Dictionary<int, TXTenemy>();

		public static EnemyReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new EnemyReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTenemy());
			m_TableDic = storage.GetDictionary<TXTenemy>(t => t.id);
		}

		/// <summary>
		/// Returns null for an unknown id or before Load has run.
		/// </summary>
		public TXTenemy GetTable(int id)
		{
			TXTenemy table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
