using com.tellaren.legend.net.protocol;

public class RaidBossAppearResponse : GResponse
{
}
