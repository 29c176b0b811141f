using com.tellaren.legend.net.protocol;

public class CharacterUpdateWithCharactersResponse : GResponse
{
}
