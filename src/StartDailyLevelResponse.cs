using com.tellaren.legend.net.protocol;

public class StartDailyLevelResponse : GResponse
{
}
