using com.tellaren.legend.net.protocol;

/// <summary>
/// Changes gems into gold by a gold_finger row.
/// </summary>
public class GoldExchangeRequest : GRequest
{
	public GoldExchangeRequest(int id) : base(1091, id)
	{
	}
}
