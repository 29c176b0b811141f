using com.tellaren.legend.net.protocol;

public class StartActivityLevelResponse : GResponse
{
}
