/*
 * Reply whose boolean value 1 says whether the checked battle is valid.
 */
using com.tellaren.legend.net.protocol;

public class CheckBattleValidResponse : GResponse
{
	public bool isValid
	{
		get
		{
			return GetBool(1);
		}
	}
}
