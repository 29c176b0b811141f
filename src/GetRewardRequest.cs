using com.tellaren.legend.net.protocol;

/// <summary>
/// Claims a collection tier's reward: rewardType 1 a personal tier, 2 a tier of the server's total.
/// </summary>
public class GetRewardRequest : GRequest
{
	public const int PERSONAL = 1;

	public GetRewardRequest(int rewardType, int tableId) : base((short)(rewardType == PERSONAL ? 1137 : 1136), tableId)
	{
	}
}
