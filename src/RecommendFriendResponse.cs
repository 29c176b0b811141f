/*
 * Reads value 1 as a PFriend, which is null if another type arrives.
 */
using com.tellaren.legend.net.protocol;

public class RecommendFriendResponse : GResponse
{
	public PFriend Friend
	{
		get
		{
			return Get(1) as PFriend;
		}
	}
}
