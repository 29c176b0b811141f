/// <summary>
/// LegendItemIcon draws this with the awakening stone picture and no count.
/// </summary>
public class AwakenStoneData : IItemData
{
	private int m_Count;

	public AwakenStoneData(int count)
	{
		m_Count = count;
	}

	public int GetCount()
	{
		return m_Count;
	}
}
