/// <summary>
/// Reply read as an ItemMarketResponse, with nothing added or overridden.
/// </summary>
public class UpdateItemMarketResponse : ItemMarketResponse
{
}
