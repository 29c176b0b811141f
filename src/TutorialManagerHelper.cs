/// <summary>
/// What the screens ask about the tutorials: which one runs now (none: null).
/// </summary>
public static class TutorialManagerHelper
{
	public static TutorialType? runningTutorial;

	public static bool IsTutorialRunning(TutorialType type)
	{
		return runningTutorial == type;
	}
}
