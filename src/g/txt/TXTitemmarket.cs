/*
 * Holds one itemmarket table row; item_num_min, item_num_max, item_type and currency_type are
 * sbyte, so each lies within -128 to 127.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTitemmarket : GTXT
		{
			public int id;
			public int item_id;
			public sbyte item_type;
			public sbyte item_num_min;
			public sbyte item_num_max;
			public sbyte currency_type;
		}
	}
}
