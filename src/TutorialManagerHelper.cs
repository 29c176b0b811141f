/// <summary>
/// The game's tutorials (only what the shops ask: no typed tutorial exists yet, so none of a type runs).
/// </summary>
public class TutorialManagerHelper
{
	public static bool IsTutorialRunning(TutorialType type)
	{
		return false;
	}
}
