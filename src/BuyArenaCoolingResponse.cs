/*
 * Arena cooling purchase reply that adds no members to GResponse.
 */
using com.tellaren.legend.net.protocol;

public class BuyArenaCoolingResponse : GResponse
{
}
