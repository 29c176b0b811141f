/// <summary>
/// The tutorials.
/// </summary>
public enum TutorialType
{
	FirstBattle,
}
