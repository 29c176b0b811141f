/*
 * Holds one gift table row as public GTXT fields; type and icon_layout are sbyte and energy is
 * short, which limits the values those columns can carry.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTgift : GTXT
		{
			public int gift_id;
			public string name;
			public string description;
			public sbyte type;
			public string items;
			public int gem;
			public int gold;
			public short energy;
			public string icon;
			public sbyte icon_layout;
			public int rare;
			public int item_type;
		}
	}
}
