/*
 * Sends request code 1071 with no arguments; SevenDayGetAwardResponse handles the reply.
 */
using com.tellaren.legend.net.protocol;

public class SevenDayGetAwardRequest : GRequest
{
	public SevenDayGetAwardRequest() : base(1071)
	{
	}
}
