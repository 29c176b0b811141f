using System;
using System.Collections.Generic;

namespace g.net
{
	/// <summary>
	/// A reply or push from the server: its protocol code and its values; value 0 is the error code.
	/// </summary>
	public class GSocketResponse : GSocketMessage
	{
		private short m_Code;
		private List<object> m_Values;

		public GSocketResponse(short code, List<object> values)
		{
			m_Code = code;
			m_Values = values;
		}

		public short GetProtocolCode()
		{
			return m_Code;
		}

		public object Get(int index)
		{
			return index < m_Values.Count ? m_Values[index] : null;
		}

		public int GetInt(int index)
		{
			object value = Get(index);
			return value == null ? 0 : Convert.ToInt32(value);
		}
	}
}
