public class BuyItemGridResponse : ShopPlayerResponse
{
}
