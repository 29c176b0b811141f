namespace g.net
{
	/// <summary>
	/// A request as it goes on the wire: its protocol code and its values.
	/// </summary>
	public class GSocketRequest
	{
		private short m_Code;
		private object[] m_Values;

		public GSocketRequest(short code, params object[] values)
		{
			m_Code = code;
			m_Values = values;
		}

		public short GetProtocolCode()
		{
			return m_Code;
		}

		public byte[] ToFrame()
		{
			return GSocketMessage.EncodeFrame(m_Code, m_Values);
		}
	}
}
