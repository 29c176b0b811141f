/// <summary>
/// Arena battle-times purchase reply; it adds no members, so ShopPlayerResponse does all its
/// handling.
/// </summary>
public class BuyArenaBattleTimesResponse : ShopPlayerResponse
{
}
