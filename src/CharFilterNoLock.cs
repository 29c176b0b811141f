/// <summary>
/// Marks locked characters as filtered before applying the base CharFilter's check.
/// </summary>
public class CharFilterNoLock : CharFilter
{
    protected override bool IsFilter(CharacterData charData)
    {
        if (charData.locked)
            return true;

        return base.IsFilter(charData);
    }
}
