/// <summary>
/// What an unlock notice of the map announces.
/// </summary>
public enum UIUnlockLevelDialogType
{
	UnlockHard,
	UnlockChapter,
}
