using com.tellaren.legend.net.protocol;

public class GetIAPGiftsInfoResponse : GResponse
{
}
