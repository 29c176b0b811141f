/// <summary>
/// The game's tutorials.
/// </summary>
public enum TutorialType
{
	CharacterEDU1,
	Equipment,
	Blacksmith
}
