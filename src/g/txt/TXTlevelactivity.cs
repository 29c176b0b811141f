/*
 * Holds one levelactivity table row: name, group, begin_time and end_time as strings, a short
 * limit and cost, rewards, ten enemy_wave fields, a stage picture, id_limit and a clear_bonus
 * string.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTlevelactivity : GTXT
		{
			public int id;
			public string name;
			public int group;
			public string begin_time;
			public string end_time;
			public short limit;
			public string description;
			public int difficulty;
			public short cost;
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
			public string stage_pic;
			public int id_limit;
			public string clear_bonus;
		}
	}
}
