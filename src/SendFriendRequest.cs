/*
 * Sends a player id, given as an sbyte array, under code 1004.
 */
using com.tellaren.legend.net.protocol;

public class SendFriendRequest : GRequest
{
	public SendFriendRequest(sbyte[] playerId) : base(1004, playerId)
	{
	}
}
