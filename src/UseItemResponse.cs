using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

public class UseItemResponse : GResponse
{
	public List<PIdNum> Gifts
	{
		get
		{
			return GetList<PIdNum>(1);
		}
	}
}
