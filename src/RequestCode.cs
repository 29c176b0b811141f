/// <summary>
/// Reply codes of the item and equipment requests.
/// </summary>
public class RequestCode
{
	public const int WearEquip = 1018;
	public const int SellItem = 1040;
	public const int UseItem = 1058;
	public const int UpgradeEquipment = 1075;
	public const int RaidEquipmentUpgrade = 1145;
	public const int RaidEquipmentResetValue = 1146;
}
