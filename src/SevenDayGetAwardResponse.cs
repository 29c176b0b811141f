using com.tellaren.legend.net.protocol;

public class SevenDayGetAwardResponse : GResponse
{
}
