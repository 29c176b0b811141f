using com.tellaren.legend.net.protocol;

/// <summary>
/// One position of the local battle test: the character id (-1: empty) and its levels.
/// </summary>
public class LocalTestChar
{
	public int charType = -1;
	public PCharacter pChar = new PCharacter();
}
