/// <summary>
/// The currencies and points that a resource counter shows.
/// </summary>
public enum ResourceType
{
	None,
	Gold,
	Gem,
	Energy,
	AwakenStone,
	DungeonScore,
	ArenaScore,
	FriendshipPoint,
	DungeonEventCoin,
	CollectionCoin
}
