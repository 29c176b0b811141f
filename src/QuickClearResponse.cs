using com.tellaren.legend.net.protocol;

public class QuickClearResponse : GResponse
{
}
