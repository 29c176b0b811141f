/*
 * Keeps enemy wave rows in a single shared lookup keyed by id, filled by Load from a text table.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class EnemyWaveReader
	{
		private static EnemyWaveReader m_Instance;
		private Dictionary<int, TXTenemywave> m_TableDic = new Dictionary<int, TXTenemywave>();

		public static EnemyWaveReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new EnemyWaveReader();
			}
			return m_Instance;
		}

		/// <summary>
		/// Each call builds a new dictionary from the file and replaces the old one.
		/// </summary>
		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTenemywave());
			m_TableDic = storage.GetDictionary<TXTenemywave>(t => t.id);
		}

		/// <summary>
		/// Returns null when the id is not in the table.
		/// </summary>
		public TXTenemywave GetTable(int id)
		{
			TXTenemywave table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
