using com.tellaren.legend.net.protocol;

public class BattleResultResponse : GResponse
{
}
