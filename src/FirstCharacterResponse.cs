using com.tellaren.legend.net.protocol;

public class FirstCharacterResponse : GResponse
{
}
