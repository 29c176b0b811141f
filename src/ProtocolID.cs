/// <summary>
/// Reply codes by response name.
/// </summary>
public class ProtocolID
{
	public const int FiendMarketResponse = 1098;
	public const int GetRaidBossListResponse = 1141;
	public const int GetRaidBossInfoResponse = 1142;
	public const int ReceiveRaidBossRewardResponse = 1144;
}
