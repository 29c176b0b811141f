/*
 * Keeps awakening rows in a single shared lookup keyed by their plus column rather than an id,
 * filled by Load from a text table.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class CharacterAwakenReader
	{
		private static CharacterAwakenReader m_Instance;
		private Dictionary<int, TXTcharacter_awaken> m_TableDic = new Dictionary<int, TXTcharacter_awaken>();

		public static CharacterAwakenReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new CharacterAwakenReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTcharacter_awaken());
			// Because rows are keyed by plus, GetTable's argument is matched against plus, not id.
			m_TableDic = storage.GetDictionary<TXTcharacter_awaken>(t => t.plus);
		}

		public TXTcharacter_awaken GetTable(int id)
		{
			TXTcharacter_awaken table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		/// <summary>
		/// Exposes the dictionary itself; a later Load replaces it with a new one.
		/// </summary>
		public Dictionary<int, TXTcharacter_awaken> TableDic
		{
			get { return m_TableDic; }
		}
	}
}
