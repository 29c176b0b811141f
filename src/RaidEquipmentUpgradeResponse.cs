using com.tellaren.legend.net.protocol;

public class RaidEquipmentUpgradeResponse : GResponse
{
}
