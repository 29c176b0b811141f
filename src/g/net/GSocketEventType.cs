namespace g.net
{
	public enum GSocketEventType
	{
		/// <summary>Logged in again after a lost connection; unanswered requests were sent again.</summary>
		CONNECTION_COMPLETED,
		/// <summary>Logged in on the first connection of this GSocketConnection.</summary>
		CONNECTION_NEWCONNECT,
		/// <summary>Closed for good: by the server with its cause code, or by running out of reconnects (code 0).</summary>
		CLOSE_CAUSE_CLOSED,
	}
}
