/*
 * Request with code 1038 sending the chosen index and entered name.
 */
using com.tellaren.legend.net.protocol;

public class FirstCharacterRequest : GRequest
{
	public FirstCharacterRequest(int index, string name) : base(1038, index, name)
	{
	}
}
