using com.tellaren.legend.net.protocol;

public class StartBattleResponse : GResponse
{
}
