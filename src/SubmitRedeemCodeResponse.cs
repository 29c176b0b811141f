using com.tellaren.legend.net.protocol;

public class SubmitRedeemCodeResponse : GResponse
{
}
