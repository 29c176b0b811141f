/// <summary>
/// IAP purchase reply with no members; its handling is ShopPlayerResponse's alone.
/// </summary>
public class BuyIAPResponse : ShopPlayerResponse
{
}
