/*
 * Keeps character table rows in a single shared lookup keyed by id, filled by Load from a text
 * table.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class CharacterReader
	{
		private static CharacterReader m_Instance;
		private Dictionary<int, TXTcharacter> m_TableDic = new Dictionary<int, TXTcharacter>();

		public static CharacterReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new CharacterReader();
			}
			return m_Instance;
		}

		/// <summary>
		/// Each call builds a new dictionary from the file and replaces the old one.
		/// </summary>
		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTcharacter());
			m_TableDic = storage.GetDictionary<TXTcharacter>(t => t.id);
		}

		/// <summary>
		/// Returns null for an unknown id or before Load has run.
		/// </summary>
		public TXTcharacter GetTable(int id)
		{
			TXTcharacter table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}
	}
}
