using System;

/// <summary>
/// The game's tutorials: which the player has finished (from the player's data) and building the
/// ones still to come.
/// </summary>
public static class TutorialManagerHelper
{
	/// <summary>
	/// Adds the tutorials the player has still to do to the TutorialManager; none is written yet.
	/// </summary>
	public static void BuildTutorial()
	{
	}

	public static bool IsFinish(TutorialType type)
	{
		return Array.IndexOf(GameData.GetInstance().finishedTutorials, (byte)type) >= 0;
	}
}
