/*
 * A reply type adding no members to the GResponse it extends.
 */
using com.tellaren.legend.net.protocol;

public class MailItemInfoResponse : GResponse
{
}
