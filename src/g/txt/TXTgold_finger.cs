/*
 * Holds one gold_finger table row: integer gem, gold and extra_gold amounts plus desc and icon
 * text.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTgold_finger : GTXT
		{
			public int id;
			public int gem;
			public int gold;
			public int extra_gold;
			public string desc;
			public string icon;
		}
	}
}
