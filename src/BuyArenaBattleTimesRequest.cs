using com.tellaren.legend.net.protocol;

public class BuyArenaBattleTimesRequest : GRequest
{
	/// <summary>
	/// Sends code 1062 with no arguments after it.
	/// </summary>
	public BuyArenaBattleTimesRequest() : base(1062)
	{
	}
}
