using com.tellaren.legend.net.protocol;

public class WearEquipmentResponse : GResponse
{
}
