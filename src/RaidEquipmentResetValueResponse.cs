using com.tellaren.legend.net.protocol;

public class RaidEquipmentResetValueResponse : GResponse
{
}
