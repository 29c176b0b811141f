using System.Collections.Generic;
using legend.battle.logic;

/// <summary>
/// The orders the player gave in a battle, packed as the server takes them: four ints an order
/// (turn, character position, skill slot, target position or -1).
/// </summary>
public class OrderPacker
{
	public List<int> ordersPack = new List<int>();

	/// <summary>
	/// The orders given for the turn.
	/// </summary>
	public static List<Order> Unpack(List<int> pack, int turnId)
	{
		List<Order> orders = new List<Order>();
		for (int i = 0; i + 3 < pack.Count; i += 4)
		{
			if (pack[i] == turnId)
			{
				Order o = new Order();
				o.characterID = pack[i + 1];
				o.skillSlotID = pack[i + 2];
				o.targets = pack[i + 3] >= 0 ? new List<int> { pack[i + 3] } : null;
				orders.Add(o);
			}
		}
		return orders;
	}
}
