/*
 * Server reply to unlocking a prop level, with no fields of its own.
 */
using com.tellaren.legend.net.protocol;

public class UnlockPropLevelResponse : GResponse
{
}
