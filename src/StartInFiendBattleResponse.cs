/// <summary>
/// A battle started, as StartBattleResponse.
/// </summary>
public class StartInFiendBattleResponse : StartBattleResponse
{
}
