using g.net;
using Libra.Unity;

namespace com.tellaren.legend.net.protocol
{
	/// <summary>
	/// A game-server request: its code (also the code of its reply) and the values it sends.
	/// </summary>
	public abstract class GRequest : LRequest
	{
		public GSocketRequest SocketRequest;

		protected GRequest(short code, params object[] values)
		{
			RequestID = code;
			SocketRequest = new GSocketRequest(code, values);
		}
	}
}
