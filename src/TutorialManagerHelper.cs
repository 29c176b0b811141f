/// <summary>
/// What the screens ask about the tutorials: which one runs now (none: null).
/// </summary>
public static class TutorialManagerHelper
{
	public static TutorialType? runningTutorial;

	/// <summary>
	/// The template of the piece the Blacksmith tutorial forges.
	/// </summary>
	public const int SmithyLoot = 1001;

	public static bool IsTutorialRunning(TutorialType type)
	{
		return runningTutorial == type;
	}
}
