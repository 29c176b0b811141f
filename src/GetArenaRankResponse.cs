/*
 * A GResponse subclass that adds no fields or handling.
 */
using com.tellaren.legend.net.protocol;

public class GetArenaRankResponse : GResponse
{
}
