using com.tellaren.legend.net.protocol;

public class SetPlayerNameCommandResponse : GResponse
{
}
