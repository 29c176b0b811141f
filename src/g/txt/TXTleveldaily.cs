/*
 * Fills a TXTleveldaily row from a 24-column text table. Load builds a callback that casts the
 * GTXT row, reads cells 0 to 23 strictly by position, parses each numeric cell with int.Parse
 * after turning a null or blank cell into 0, and copies name and description as raw text. The
 * callback is then handed with path, storage and gtxt to GTXTStorage.ReadTXT. Inserting or
 * reordering a column shifts every later index, so the field layout and the cell indices must
 * change together.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTleveldaily : GTXT
		{
			public int id;
			public string name;
			public int group;
			public int type;
			public string description;
			public int cond_weekday;
			public int limit;
			public int player_level_limit;
			public int enter_need_item_num;
			public int cost;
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
			public int difficulty;
		}

        public static void Load(string path, GTXTStorage storage, TXTleveldaily gtxt)
        {
            // The anonymous delegate must match ReadRowExecuter; row has to be a TXTleveldaily, or
            // the cast on the next line throws InvalidCastException.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTleveldaily temp = (TXTleveldaily)row;
		        // Cell 0 is the id; a blank or all-space cell becomes "0" and so gives id 0.
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        // name and description (cells 1 and 4) are copied without a blank check, so an
		        // empty cell stays empty.
		        temp.name = data[1];
		        string _group = data[2];
		        if(_group == null || _group.Trim().Equals(string.Empty)){
			        _group = "0";
		        }
		        temp.group = int.Parse(_group);
		        string _type = data[3];
		        if(_type == null || _type.Trim().Equals(string.Empty)){
			        _type = "0";
		        }
		        temp.type = int.Parse(_type);
		        temp.description = data[4];
		        // cond_weekday comes from cell 5; any integer is accepted, as no range check
		        // follows the parse.
		        string _cond_weekday = data[5];
		        if(_cond_weekday == null || _cond_weekday.Trim().Equals(string.Empty)){
			        _cond_weekday = "0";
		        }
		        temp.cond_weekday = int.Parse(_cond_weekday);
		        // Cells 6 to 12 (limit through money) follow the same rule: blank means 0,
		        // otherwise the text must be an integer within int range or int.Parse throws.
		        string _limit = data[6];
		        if(_limit == null || _limit.Trim().Equals(string.Empty)){
			        _limit = "0";
		        }
		        temp.limit = int.Parse(_limit);
		        string _player_level_limit = data[7];
		        if(_player_level_limit == null || _player_level_limit.Trim().Equals(string.Empty)){
			        _player_level_limit = "0";
		        }
		        temp.player_level_limit = int.Parse(_player_level_limit);
		        // enter_need_item_num sits at cell 8, between player_level_limit at 7 and cost at
		        // 9.
		        string _enter_need_item_num = data[8];
		        if(_enter_need_item_num == null || _enter_need_item_num.Trim().Equals(string.Empty)){
			        _enter_need_item_num = "0";
		        }
		        temp.enter_need_item_num = int.Parse(_enter_need_item_num);
		        string _cost = data[9];
		        if(_cost == null || _cost.Trim().Equals(string.Empty)){
			        _cost = "0";
		        }
		        temp.cost = int.Parse(_cost);
		        string _exp = data[10];
		        if(_exp == null || _exp.Trim().Equals(string.Empty)){
			        _exp = "0";
		        }
		        temp.exp = int.Parse(_exp);
		        string _play_exp = data[11];
		        if(_play_exp == null || _play_exp.Trim().Equals(string.Empty)){
			        _play_exp = "0";
		        }
		        temp.play_exp = int.Parse(_play_exp);
		        // money at cell 12 is the last value before the enemy waves; a cell of
		        // "2147483648" here would raise OverflowException.
		        string _money = data[12];
		        if(_money == null || _money.Trim().Equals(string.Empty)){
			        _money = "0";
		        }
		        temp.money = int.Parse(_money);
		        // Ten wave cells follow at indices 13 to 22, enemy_wave_1 at 13 through
		        // enemy_wave_10 at 22; a blank wave reads as 0.
		        string _enemy_wave_1 = data[13];
		        if(_enemy_wave_1 == null || _enemy_wave_1.Trim().Equals(string.Empty)){
			        _enemy_wave_1 = "0";
		        }
		        temp.enemy_wave_1 = int.Parse(_enemy_wave_1);
		        string _enemy_wave_2 = data[14];
		        if(_enemy_wave_2 == null || _enemy_wave_2.Trim().Equals(string.Empty)){
			        _enemy_wave_2 = "0";
		        }
		        temp.enemy_wave_2 = int.Parse(_enemy_wave_2);
		        string _enemy_wave_3 = data[15];
		        if(_enemy_wave_3 == null || _enemy_wave_3.Trim().Equals(string.Empty)){
			        _enemy_wave_3 = "0";
		        }
		        temp.enemy_wave_3 = int.Parse(_enemy_wave_3);
		        string _enemy_wave_4 = data[16];
		        if(_enemy_wave_4 == null || _enemy_wave_4.Trim().Equals(string.Empty)){
			        _enemy_wave_4 = "0";
		        }
		        temp.enemy_wave_4 = int.Parse(_enemy_wave_4);
		        string _enemy_wave_5 = data[17];
		        if(_enemy_wave_5 == null || _enemy_wave_5.Trim().Equals(string.Empty)){
			        _enemy_wave_5 = "0";
		        }
		        temp.enemy_wave_5 = int.Parse(_enemy_wave_5);
		        string _enemy_wave_6 = data[18];
		        if(_enemy_wave_6 == null || _enemy_wave_6.Trim().Equals(string.Empty)){
			        _enemy_wave_6 = "0";
		        }
		        temp.enemy_wave_6 = int.Parse(_enemy_wave_6);
		        string _enemy_wave_7 = data[19];
		        if(_enemy_wave_7 == null || _enemy_wave_7.Trim().Equals(string.Empty)){
			        _enemy_wave_7 = "0";
		        }
		        temp.enemy_wave_7 = int.Parse(_enemy_wave_7);
		        string _enemy_wave_8 = data[20];
		        if(_enemy_wave_8 == null || _enemy_wave_8.Trim().Equals(string.Empty)){
			        _enemy_wave_8 = "0";
		        }
		        temp.enemy_wave_8 = int.Parse(_enemy_wave_8);
		        string _enemy_wave_9 = data[21];
		        if(_enemy_wave_9 == null || _enemy_wave_9.Trim().Equals(string.Empty)){
			        _enemy_wave_9 = "0";
		        }
		        temp.enemy_wave_9 = int.Parse(_enemy_wave_9);
		        // Each index must exist in data: a row cut short after cell 22 throws
		        // IndexOutOfRangeException at the next read.
		        string _enemy_wave_10 = data[22];
		        if(_enemy_wave_10 == null || _enemy_wave_10.Trim().Equals(string.Empty)){
			        _enemy_wave_10 = "0";
		        }
		        temp.enemy_wave_10 = int.Parse(_enemy_wave_10);
		        // difficulty comes last at cell 23, matching its place as the final declared
		        // field.
		        string _difficulty = data[23];
		        if(_difficulty == null || _difficulty.Trim().Equals(string.Empty)){
			        _difficulty = "0";
		        }
		        temp.difficulty = int.Parse(_difficulty);
            };
            // ReadTXT receives the callback together with path, storage and the gtxt instance
            // whose static type selected this Load overload.
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
