/*
 * Sends request code 1140 with no arguments; the reply is RefreshIAPCommandResponse.
 */
using com.tellaren.legend.net.protocol;

public class RefreshIAPCommandRequest : GRequest
{
	public RefreshIAPCommandRequest() : base(1140)
	{
	}
}
