using com.tellaren.legend.net.protocol;

public class GetCollectionAllRewardResponse : GResponse
{
}
