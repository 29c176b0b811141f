using com.tellaren.legend.net.protocol;

public class BeginChallengeResponse : GResponse
{
}
