/*
 * A reply type that declares no members beyond GResponse.
 */
using com.tellaren.legend.net.protocol;

public class MailAgreeResponse : GResponse
{
}
