/// <summary>
/// Adds nothing to ShopPlayerResponse, so all its handling is inherited.
/// </summary>
public class GoldExchangeResponse : ShopPlayerResponse
{
}
