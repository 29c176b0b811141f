using Libra.Unity.UI;

/// <summary>
/// An empty cell of a hero grid.
/// </summary>
public class LegendCharGridIcon : IconView
{
}
