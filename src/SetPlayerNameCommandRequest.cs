/*
 * Sends the name the player chose under request code 1002.
 */
using com.tellaren.legend.net.protocol;

public class SetPlayerNameCommandRequest : GRequest
{
	public SetPlayerNameCommandRequest(string name) : base(1002, name)
	{
	}
}
