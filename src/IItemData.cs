/// <summary>
/// Anything an item icon can show with a count: a table item, money or awakening stones.
/// </summary>
public interface IItemData
{
	int GetCount();
}
