/*
 * A response type that adds nothing to GResponse.
 */
using com.tellaren.legend.net.protocol;

public class LockCharacterResponse : GResponse
{
}
