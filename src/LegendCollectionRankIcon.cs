using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;

/// <summary>
/// A row of the collection ranking, drawn by the cell's ComCollectionRankIcon.
/// </summary>
public class LegendCollectionRankIcon : IconView
{
	public LegendCollectionRankIcon(PRank rank)
	{
		obj = rank;
	}

	public override void OnView()
	{
		comIcon.GetComponent<ComCollectionRankIcon>().SetData((PRank)obj);
	}

	public static List<IconView> Create(List<PRank> rankList)
	{
		return rankList.ConvertAll(r => (IconView)new LegendCollectionRankIcon(r));
	}
}
