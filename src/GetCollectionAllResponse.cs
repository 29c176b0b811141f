using com.tellaren.legend.net.protocol;

public class GetCollectionAllResponse : GResponse
{
}
