using com.tellaren.legend.net.protocol;

public class GetCollectionTopRankResponse : GResponse
{
}
