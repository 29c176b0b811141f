/*
 * Loads the story table by id. GetTutorialStoryTable gathers the rows with ids from start to end,
 * both included, in id order, and skips ids with no row: start 5 and end 7 with no row 6 gives
 * rows 5 and 7. If end is below start, the list is empty.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class StoryReader
	{
		private static StoryReader m_Instance;
		private Dictionary<int, TXTstory> m_TableDic = new Dictionary<int, TXTstory>();

		public static StoryReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new StoryReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTstory());
			m_TableDic = storage.GetDictionary<TXTstory>(t => t.id);
		}

		public List<TXTstory> GetTutorialStoryTable(int start, int end)
		{
			List<TXTstory> list = new List<TXTstory>();
			for (int id = start; id <= end; id++)
			{
				TXTstory table;
				if (m_TableDic.TryGetValue(id, out table))
				{
					list.Add(table);
				}
			}
			return list;
		}
	}
}
