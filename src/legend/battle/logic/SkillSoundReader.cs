using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// The effect and sound list of skills and buffs, keyed by name.
	/// </summary>
	public class SkillSoundReader
	{
		private static SkillSoundReader m_Instance;
		private Dictionary<string, TXTskill_list> m_TableDic = new Dictionary<string, TXTskill_list>();

		public static SkillSoundReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new SkillSoundReader();
			}
			return m_Instance;
		}

		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTskill_list());
			Dictionary<string, TXTskill_list> dic = new Dictionary<string, TXTskill_list>();
			foreach (TXTskill_list row in storage.GetList<TXTskill_list>())
			{
				dic[row.id] = row;
			}
			m_TableDic = dic;
		}

		public TXTskill_list GetTable(string key)
		{
			TXTskill_list table;
			m_TableDic.TryGetValue(key, out table);
			return table;
		}

		/// <summary>
		/// A buff's row is named after its type number, as "buff_35".
		/// </summary>
		public string GetBuffEffectKey(Buff b)
		{
			return "buff_" + (int)b.buffType;
		}
	}
}
