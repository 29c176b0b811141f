using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

/// <summary>
/// The top of the collection ranking.
/// </summary>
public class GetCollectionTopRankResponse : GResponse
{
	public List<PRank> rankList
	{
		get
		{
			return GetList<PRank>(1);
		}
	}
}
