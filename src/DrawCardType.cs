/// <summary>
/// Two draw kinds, Gem (0) and Friendship (1), by default enum numbering.
/// </summary>
public enum DrawCardType
{
	Gem,
	Friendship
}
