/*
 * Holds one iap table row as public GTXT fields: separate iOS and Android store ids, name and
 * description, gem and money amounts, purchase limits with limit_start and limit_end kept as
 * strings, six item id and count pairs, and two banner URL strings.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTiap : GTXT
		{
			public short id;
			public string iap_id_ios;
			public string iap_id_android;
			public string iapname;
			public string iapdesc;
			public int gem_pay;
			public int gem;
			public int money;
			public sbyte type;
			public string icon;
			public int amount;
			public int amount_limit_time;
			public string limit_start;
			public string limit_end;
			public int item_id_1;
			public int item_num_1;
			public int item_id_2;
			public int item_num_2;
			public int item_id_3;
			public int item_num_3;
			public int item_id_4;
			public int item_num_4;
			public int item_id_5;
			public int item_num_5;
			public int item_id_6;
			public int item_num_6;
			public string banner_url;
			public string minibanner_url;
		}
	}
}
