/// <summary>
/// The orders of the battle under way.
/// </summary>
public class POrderListManager
{
	private static POrderListManager s_Instance;

	public OrderPacker orderPacker = new OrderPacker();

	public static POrderListManager getInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new POrderListManager();
		}
		return s_Instance;
	}
}
