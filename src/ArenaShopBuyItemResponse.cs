using com.tellaren.legend.net.protocol;

/// <summary>
/// Declares no accessors; any reply data is read through GResponse.
/// </summary>
public class ArenaShopBuyItemResponse : GResponse
{
}
