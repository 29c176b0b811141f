/*
 * Declares no members, so all its behavior comes from GResponse.
 */
using com.tellaren.legend.net.protocol;

public class TournamentInfoUpdateResponse : GResponse
{
}
