using com.tellaren.legend.net.protocol;

public class StartPropLevelResponse : GResponse
{
}
