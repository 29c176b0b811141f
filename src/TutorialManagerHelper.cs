using System.Collections.Generic;

/// <summary>
/// What the running tutorial asks of the screens.
/// </summary>
public static class TutorialManagerHelper
{
	/// <summary>
	/// The tutorials under way, as they start and end.
	/// </summary>
	public static readonly List<TutorialType> runningTutorials = new List<TutorialType>();

	/// <summary>
	/// The characters the second teaching battle gives.
	/// </summary>
	public static readonly List<int> BattleTeachTwoCharacter = new List<int>();

	public static bool IsTutorialRunning(TutorialType type)
	{
		return runningTutorials.Contains(type);
	}
}
