using com.tellaren.legend.net.protocol;

public class RefreshIAPCommandResponse : GResponse
{
}
