using com.tellaren.legend.net.protocol;

public class GetCollectionSelfRankResponse : GResponse
{
}
