using com.tellaren.legend.net.protocol;

public class StartMainCharacterBattleResponse : GResponse
{
}
