/// <summary>
/// Holds a count set once when made; GetCount returns it.
/// </summary>
public class MoneyData : IItemData
{
	private int m_Count;

	public MoneyData(int count)
	{
		m_Count = count;
	}

	public int GetCount()
	{
		return m_Count;
	}
}
