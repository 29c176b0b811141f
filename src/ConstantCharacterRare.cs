/// <summary>
/// Character rarity (stars), as the character table's rare column holds it.
/// </summary>
public enum ConstantCharacterRare
{
	Normal = 1
}
