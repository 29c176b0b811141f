using g.net;
using Libra.Unity;

/// <summary>
/// A connection event, handed to the receivers of code -99.
/// </summary>
public class SocketEventResponse : LResponse
{
	public const int CODE = -99;

	public GSocketEvent SocketEvent;

	public override int ResponseID
	{
		get
		{
			return CODE;
		}
	}
}
