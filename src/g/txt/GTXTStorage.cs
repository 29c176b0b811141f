using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace g.txt
{
	/// <summary>
	/// The rows of one table. A table file is UTF-8 text, one row a line, cells separated by tabs;
	/// the first non-blank line is the header and blank lines are skipped.
	/// </summary>
	public class GTXTStorage
	{
		private List<GTXT> m_Rows = new List<GTXT>();

		public static void ReadTXT(string path, GTXTStorage storage, GTXT gtxt, ReadRowExecuter execute)
		{
			string[] lines = File.ReadAllText(path, Encoding.UTF8).Split('\n');
			string[] fieldsName = null;
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimEnd('\r');
				if (line.Trim().Length == 0)
				{
					continue;
				}
				string[] data = line.Split('\t');
				if (fieldsName == null)
				{
					fieldsName = data;
					continue;
				}
				GTXT row = (GTXT)Activator.CreateInstance(gtxt.GetType());
				execute(row, fieldsName, data);
				storage.m_Rows.Add(row);
			}
		}

		public List<T> GetList<T>() where T : GTXT
		{
			return m_Rows.ConvertAll(row => (T)row);
		}

		public Dictionary<int, T> GetDictionary<T>(Func<T, int> key) where T : GTXT
		{
			Dictionary<int, T> dic = new Dictionary<int, T>();
			foreach (GTXT row in m_Rows)
			{
				dic.TryAdd(key((T)row), (T)row);
			}
			return dic;
		}

		public MultiKeyDictionary<int, int, T> GetMultiKeyDictionary<T>(Func<T, int> key1, Func<T, int> key2) where T : GTXT
		{
			MultiKeyDictionary<int, int, T> dic = new MultiKeyDictionary<int, int, T>();
			foreach (GTXT row in m_Rows)
			{
				dic[key1((T)row)][key2((T)row)] = (T)row;
			}
			return dic;
		}
	}
}
