/*
 * Sends the redeem code string the player entered under code 1201.
 */
using com.tellaren.legend.net.protocol;

public class SubmitRedeemCodeRequest : GRequest
{
	public SubmitRedeemCodeRequest(string code) : base(1201, code)
	{
	}
}
