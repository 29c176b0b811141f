/*
 * Connection event queued for PollMessage: its type and a code, the close cause for
 * CLOSE_CAUSE_CLOSED.
 */
namespace g.net
{
	public class GSocketEvent : GSocketMessage
	{
		private GSocketEventType m_Stype;
		private int m_Code;

		public GSocketEvent(GSocketEventType stype, int code)
		{
			m_Stype = stype;
			m_Code = code;
		}

		public GSocketEventType GetStype()
		{
			return m_Stype;
		}

		public int GetCode()
		{
			return m_Code;
		}
	}
}
