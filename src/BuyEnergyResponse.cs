/// <summary>
/// Energy purchase reply with no members, so ShopPlayerResponse does all its handling.
/// </summary>
public class BuyEnergyResponse : ShopPlayerResponse
{
}
