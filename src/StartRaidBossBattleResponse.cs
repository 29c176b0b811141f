using com.tellaren.legend.net.protocol;

public class StartRaidBossBattleResponse : GResponse
{
}
