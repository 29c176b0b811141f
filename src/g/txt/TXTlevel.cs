/*
 * Holds one level table row as public GTXT fields: pre_id, sbyte hard and story marks and daily
 * clear limits, cost and rewards, ten enemy_wave fields, four drop icons, a stage picture, and
 * three missions each split into an id, a string value and an award. quick_clear_consume and the
 * mission values stay as strings.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTlevel : GTXT
		{
			public int id;
			public int pre_id;
			public sbyte hard_mark;
			public sbyte story_mark;
			public string name;
			public int difficulty;
			public int cost;
			public sbyte clear_times_per_day;
			public sbyte quick_clear_times_per_day;
			public string quick_clear_consume;
			public int exp;
			public int play_exp;
			public int money;
			public int enemy_wave_1;
			public int enemy_wave_2;
			public int enemy_wave_3;
			public int enemy_wave_4;
			public int enemy_wave_5;
			public int enemy_wave_6;
			public int enemy_wave_7;
			public int enemy_wave_8;
			public int enemy_wave_9;
			public int enemy_wave_10;
			public int drop_icon1;
			public int drop_icon2;
			public int drop_icon3;
			public int drop_icon4;
			public string stage_pic;
			public int mission1_id;
			public string mission1_value;
			public int mission2_id;
			public string mission2_value;
			public int mission3_id;
			public string mission3_value;
			public int mission1_award;
			public int mission2_award;
			public int mission3_award;
		}
	}
}
