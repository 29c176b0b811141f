/*
 * Holds one growth table row: level, gem and money, three item and count pairs whose counts are
 * sbyte, and title and desc text.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTgrowth : GTXT
		{
			public int level;
			public int gem;
			public int money;
			public int item1;
			public sbyte item_num1;
			public int item2;
			public sbyte item_num2;
			public int item3;
			public sbyte item_num3;
			public string title;
			public string desc;
		}
	}
}
