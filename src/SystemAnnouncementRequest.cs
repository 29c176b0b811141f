/*
 * Sends code 1065 with no arguments; SystemAnnouncementResponse handles the reply.
 */
using com.tellaren.legend.net.protocol;

public class SystemAnnouncementRequest : GRequest
{
	public SystemAnnouncementRequest() : base(1065)
	{
	}
}
