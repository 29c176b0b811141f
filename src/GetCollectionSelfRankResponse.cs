using com.tellaren.legend.net.protocol;

/// <summary>
/// The player's place in the collection ranking (-1 without items) and the items collected.
/// </summary>
public class GetCollectionSelfRankResponse : GResponse
{
	public int rank
	{
		get
		{
			return GetInt(1);
		}
	}

	public int num
	{
		get
		{
			return GetInt(2);
		}
	}
}
