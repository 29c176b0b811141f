using com.tellaren.legend.net.protocol;

public class BuyArenaBattleTimesResponse : GResponse
{
}
