/*
 * Exposes field 1 of the reply as a list of characters.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class GetSixManResponse : GResponse
{
	public List<PCharacter> SixManList
	{
		get
		{
			return GetList<PCharacter>(1);
		}
	}
}
