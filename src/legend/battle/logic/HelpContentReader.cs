/*
 * Loads help content rows into a dictionary keyed by id, behind one lazily created shared
 * instance, and hands that dictionary out through TableDic.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class HelpContentReader
	{
		private static HelpContentReader m_Instance;
		private Dictionary<int, TXThelp_content> m_TableDic = new Dictionary<int, TXThelp_content>();

		public static HelpContentReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new HelpContentReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXThelp_content());
			m_TableDic = storage.GetDictionary<TXThelp_content>(t => t.id);
		}

		/// <summary>
		/// Returns the live dictionary, so callers can change it, and a later Load swaps in a new
		/// one.
		/// </summary>
		public Dictionary<int, TXThelp_content> TableDic
		{
			get { return m_TableDic; }
		}
	}
}
