/// <summary>
/// When a level's story is told: before the battle, after a win, after a loss.
/// </summary>
public enum OB_StoryState
{
	OB_START,
	OB_WIN,
	OB_LOSE
}
