using com.tellaren.legend.net.protocol;

public class EquipmentUpgradeResponse : GResponse
{
}
