using com.tellaren.legend.net.protocol;

public class StartInFiendBattleResponse : GResponse
{
}
