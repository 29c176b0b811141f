/// <summary>
/// Adds nothing to ItemMarketResponse, so all its reading is inherited.
/// </summary>
public class GetItemMarketResponse : ItemMarketResponse
{
}
