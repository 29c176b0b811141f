using Libra.Unity.UI;

/// <summary>
/// An empty cell of the premium shop's grid.
/// </summary>
public class LegendIapGridIcon : IconView
{
	public static IconView CreateEmptyIcon()
	{
		return new LegendIapGridIcon();
	}
}
