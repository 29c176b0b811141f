/// <summary>
/// The tutorials (only the one the shops ask about so far).
/// </summary>
public enum TutorialType
{
	CharacterEDU1
}
