/*
 * Keeps buff table rows in a single shared lookup keyed by id, filled by Load from a text table.
 * ReplaceString uses that lookup to put buff values into description text, so Load must run before
 * either lookup is useful.
 */
using System.Collections.Generic;
using g.txt;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class BuffReader
	{
		private static BuffReader m_Instance;
		private Dictionary<int, TXTbuff> m_TableDic = new Dictionary<int, TXTbuff>();

		/// <summary>
		/// Creates the instance on the first call and returns that same one afterwards.
		/// </summary>
		public static BuffReader GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new BuffReader();
			}
			return m_Instance;
		}

		/// <summary>
		/// Each call builds a new dictionary from the file and drops the previous one.
		/// </summary>
		public void Load(string path)
		{
			GTXTStorage storage = new GTXTStorage();
			TXTFactory.Load(path, storage, new TXTbuff());
			m_TableDic = storage.GetDictionary<TXTbuff>(t => t.id);
		}

		/// <summary>
		/// Returns null for an unknown id, or when Load has not run yet.
		/// </summary>
		public TXTbuff GetTable(int id)
		{
			TXTbuff table;
			m_TableDic.TryGetValue(id, out table);
			return table;
		}

		/// <summary>
		/// Fills the buff values into a description: %dB&lt;buff id&gt;R gives the buff's range
		/// value, %dB&lt;buff id&gt;P its percent value.
		/// </summary>
		public string ReplaceString(string text)
		{
			return System.Text.RegularExpressions.Regex.Replace(text, @"%dB(\d+)([RP])", m =>
			{
				// The pattern captures only digits, but a run of digits too long for an int makes
				// int.Parse throw an OverflowException.
				TXTbuff table = GetTable(int.Parse(m.Groups[1].Value));
				if (table == null)
				{
					// An unknown buff id leaves the placeholder as written.
					return m.Value;
				}
				// For example, "%dB12R" becomes row 12's range_value, say "30", and "%dB12P"
				// becomes its per_value.
				return (m.Groups[2].Value == "R" ? table.range_value : table.per_value).ToString();
			});
		}
	}
}
