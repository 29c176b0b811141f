/*
 * A reply type with nothing of its own beyond GResponse.
 */
using com.tellaren.legend.net.protocol;

public class NotifyDeleteFriendResponse : GResponse
{
}
