using Libra.Unity.UI;

/// <summary>
/// An empty cell of an item grid.
/// </summary>
public class LegendItemGridIcon : IconView
{
}
