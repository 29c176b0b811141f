public class BuyCharacterGridResponse : ShopPlayerResponse
{
}
