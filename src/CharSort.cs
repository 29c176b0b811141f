using System.Collections.Generic;
using Libra.Unity.UI;

/// <summary>
/// Orders heroes by the chosen key, highest first; equal ones by table id, then by record id.
/// </summary>
public class CharSort : ComIconLayoutGroup.ISortHandler
{
	public enum SortType
	{
		Level,
		Rare,
		Plus,
		BattlePoint
	}

	public SortType sortType = SortType.Level;

	public virtual List<IconView> Sort(List<IconView> list)
	{
		List<IconView> sorted = new List<IconView>(list);
		sorted.Sort((a, b) => Compare((CharacterData)a.obj, (CharacterData)b.obj));
		return sorted;
	}

	private int Compare(CharacterData a, CharacterData b)
	{
		int c = Key(b).CompareTo(Key(a));
		if (c == 0)
		{
			c = a.characterId.CompareTo(b.characterId);
		}
		return c == 0 ? a.id.CompareTo(b.id) : c;
	}

	private int Key(CharacterData charData)
	{
		switch (sortType)
		{
			case SortType.Rare:
				return charData.rare;
			case SortType.Plus:
				return charData.plus;
			case SortType.BattlePoint:
				return charData.battlePoint;
		}
		return charData.lv;
	}
}
