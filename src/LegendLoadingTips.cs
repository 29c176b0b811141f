using Libra.Unity.UI;

/// <summary>
/// The tips prefab (BeforeRes/LoadingTips) shown while a level loads.
/// </summary>
public class LegendLoadingTips : LoadingTips
{
}
