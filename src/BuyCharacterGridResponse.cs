using com.tellaren.legend.net.protocol;

public class BuyCharacterGridResponse : GResponse
{
}
