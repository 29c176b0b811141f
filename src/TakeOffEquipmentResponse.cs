using com.tellaren.legend.net.protocol;

public class TakeOffEquipmentResponse : GResponse
{
}
