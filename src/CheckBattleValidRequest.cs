/*
 * Request that sends a battle id string to be checked, under code 1084.
 */
using com.tellaren.legend.net.protocol;

public class CheckBattleValidRequest : GRequest
{
	public CheckBattleValidRequest(string battleId) : base(1084, battleId)
	{
	}
}
