using com.tellaren.legend.net.protocol;

public class CharacterUpdateResponse : GResponse
{
}
