using com.tellaren.legend.net.protocol;

/// <summary>
/// A player met in the game: the friend record.
/// </summary>
public class FriendData
{
	public PFriend pFriend;

	public FriendData(PFriend friend)
	{
		pFriend = friend;
	}
}
