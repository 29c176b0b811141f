using Libra.Unity.UI;

/// <summary>
/// Hides the heroes not of the chosen type (the character table's type; 0 shows all).
/// </summary>
public class CharFilter : ComIconLayoutGroup.IFilterHandler
{
	public static readonly int[] Types = { 0, 1, 2, 3, 4 };

	public int type;

	public bool IsFilter(IconView iconView)
	{
		return IsFilter((CharacterData)iconView.obj);
	}

	protected virtual bool IsFilter(CharacterData charData)
	{
		return type != 0 && charData.type != type;
	}
}
