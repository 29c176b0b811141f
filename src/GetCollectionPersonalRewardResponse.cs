using com.tellaren.legend.net.protocol;

public class GetCollectionPersonalRewardResponse : GResponse
{
}
