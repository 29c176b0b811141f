/*
 * Holds one item table row as public GTXT fields: name, description and icon, stack size and
 * price, sell_gold, sell_mithril and sell_token, experience and skill point values, three generic
 * values, five enc stat fields and six short search slots. icon_layout is a bool, so that column
 * carries only true or false.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTitem : GTXT
		{
			public int item_id;
			public string name;
			public string description;
			public int icon;
			public bool icon_layout;
			public sbyte type;
			public int max_stack;
			public int price;
			public int sell_gold;
			public int sell_mithril;
			public int sell_token;
			public sbyte rare;
			public int character_exp;
			public short exp;
			public int effect_gold;
			public sbyte skill_point_type;
			public short skill_point;
			public sbyte use_effect;
			public int value_a;
			public int value_b;
			public int value_c;
			public int enc_hp;
			public int enc_str;
			public int enc_def;
			public int enc_int;
			public int enc_res;
			public short search_1;
			public short search_2;
			public short search_3;
			public short search_4;
			public short search_5;
			public short search_6;
			public int transform_group;
		}
	}
}
