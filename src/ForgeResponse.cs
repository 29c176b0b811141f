using com.tellaren.legend.net.protocol;

public class ForgeResponse : GResponse
{
}
