/*
 * Keeps chapter rows in a single shared lookup keyed by id, filled by Load from a text table, and
 * also hands out the whole dictionary.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class ChapterReader
	{
		private static ChapterReader m_Instance;
		private Dictionary<int, TXTchapter> m_TableDic = new Dictionary<int, TXTchapter>();

		public static ChapterReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new ChapterReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTchapter());
			m_TableDic = storage.GetDictionary<TXTchapter>(t => t.id);
		}

		/// <summary>
		/// Returns null when the id is missing or Load has not run.
		/// </summary>
		public TXTchapter GetTable(int id)
		{
			TXTchapter table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		/// <summary>
		/// Returns the dictionary itself, so a caller that edits it edits the reader's data; a
		/// later Load puts a new dictionary in place, and references handed out earlier keep the
		/// old one.
		/// </summary>
		public Dictionary<int, TXTchapter> GetTableDic()
		{
			return m_TableDic;
		}
	}
}
