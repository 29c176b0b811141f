/*
 * Keeps the shop rows as a list in the order the storage returns them, so a lookup by id scans
 * that list.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// The fiend shop's packages: goods bought with fiend currency (an item).
	/// </summary>
	public class FiendMarketReader
	{
		private static FiendMarketReader m_Instance;
		private List<TXTfiendmarket> m_TableList = new List<TXTfiendmarket>();

		public static FiendMarketReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new FiendMarketReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTfiendmarket());
			m_TableList = storage.GetList<TXTfiendmarket>();
		}

		/// <summary>
		/// The list itself; a later Load replaces it, so a list fetched earlier keeps the old rows.
		/// </summary>
		public List<TXTfiendmarket> GetTableList()
		{
			return m_TableList;
		}

		/// <summary>
		/// Linear search that returns the first row with this id, or null when no row matches.
		/// </summary>
		public TXTfiendmarket GetTable(int id)
		{
			return m_TableList.Find(t => t.id == id);
		}
	}
}
