/*
 * Loads voice rows into a two-key dictionary (character id, then cast event) in one shared
 * instance made on the first call; GetTable gives the row for a pair, or null when that pair has
 * no row.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class SkillVoiceReader
	{
		private static SkillVoiceReader m_Instance;
		private MultiKeyDictionary<int, int, TXTvoice> m_MultiDic = new MultiKeyDictionary<int, int, TXTvoice>();

		public static SkillVoiceReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SkillVoiceReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTvoice());
			m_MultiDic = storage.GetMultiKeyDictionary<TXTvoice>(t => t.character_id, t => t.cast_event);
		}

		public TXTvoice GetTable(int characterId, int castEvent)
		{
			// Both keys are checked together before the two-step indexer read.
			if (!m_MultiDic.ContainsKey(characterId, castEvent))
			{
				return null;
			}
			return m_MultiDic[characterId][castEvent];
		}
	}
}
