/// <summary>
/// Item market purchase reply with no members; ItemMarketResponse does all its handling.
/// </summary>
public class BuyItemMarketResponse : ItemMarketResponse
{
}
