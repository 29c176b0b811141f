/*
 * Exposes the tournament from field 1 and an int rank from field 2.
 */
using com.tellaren.legend.net.protocol;

public class GetTournamentDataResponse : GResponse
{
	public PTournament pTournament
	{
		get
		{
			return Get(1) as PTournament;
		}
	}

	public int rank
	{
		get
		{
			return GetInt(2);
		}
	}
}
