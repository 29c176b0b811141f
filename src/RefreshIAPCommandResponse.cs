/// <summary>
/// ShopPlayerResponse.OnReceive applies the player fields and the paid gems to GameData.
/// </summary>
public class RefreshIAPCommandResponse : ShopPlayerResponse
{
}
