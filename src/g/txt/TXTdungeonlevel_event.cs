/*
 * Defines a dungeon-level row type and the Load overload that fills it. The delegate reads
 * dungeon_lv, level_id, base_drop1 and base_drop2 from data[0] to data[3]. It reads enemy_wave_1
 * to enemy_wave_10 from data[4] to data[13]. Each null or whitespace cell counts as 0 before
 * int.Parse. The delegate is passed to GTXTStorage.ReadTXT along with path, storage and gtxt.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTdungeonlevel_event : GTXT
		{
			public int dungeon_lv;
			public int level_id;
			public int base_drop1;
			public int base_drop2;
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
		}

        public static void Load(string path, GTXTStorage storage, TXTdungeonlevel_event gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The delegate only handles TXTdungeonlevel_event rows. Any other GTXT subtype
                // throws InvalidCastException here.
                TXTdungeonlevel_event temp = (TXTdungeonlevel_event)row;
		        // This table has no id column. dungeon_lv takes data[0], so every later field sits
		        // one position earlier than in tables that start with id.
		        string _dungeon_lv = data[0];
		        if(_dungeon_lv == null || _dungeon_lv.Trim().Equals(string.Empty)){
			        _dungeon_lv = "0";
		        }
		        temp.dungeon_lv = int.Parse(_dungeon_lv);
		        // level_id is parsed like the other integers. A blank cell gives 0, which would
		        // match any other row whose level_id is also blank.
		        string _level_id = data[1];
		        if(_level_id == null || _level_id.Trim().Equals(string.Empty)){
			        _level_id = "0";
		        }
		        temp.level_id = int.Parse(_level_id);
		        // base_drop1 and base_drop2 come from data[2] and data[3]. Blank cells become 0
		        // independently of each other.
		        string _base_drop1 = data[2];
		        if(_base_drop1 == null || _base_drop1.Trim().Equals(string.Empty)){
			        _base_drop1 = "0";
		        }
		        temp.base_drop1 = int.Parse(_base_drop1);
		        string _base_drop2 = data[3];
		        if(_base_drop2 == null || _base_drop2.Trim().Equals(string.Empty)){
			        _base_drop2 = "0";
		        }
		        temp.base_drop2 = int.Parse(_base_drop2);
		        // enemy_wave_n is read from data[n + 3]. For example, enemy_wave_1 is data[4],
		        // enemy_wave_5 is data[8] and enemy_wave_10 is data[13].
		        string _enemy_wave_1 = data[4];
		        // A row with fewer filled waves can leave the trailing cells blank. Each blank
		        // wave becomes 0, but the cell itself must still exist in the data array.
		        if(_enemy_wave_1 == null || _enemy_wave_1.Trim().Equals(string.Empty)){
			        _enemy_wave_1 = "0";
		        }
		        temp.enemy_wave_1 = int.Parse(_enemy_wave_1);
		        string _enemy_wave_2 = data[5];
		        if(_enemy_wave_2 == null || _enemy_wave_2.Trim().Equals(string.Empty)){
			        _enemy_wave_2 = "0";
		        }
		        temp.enemy_wave_2 = int.Parse(_enemy_wave_2);
		        string _enemy_wave_3 = data[6];
		        if(_enemy_wave_3 == null || _enemy_wave_3.Trim().Equals(string.Empty)){
			        _enemy_wave_3 = "0";
		        }
		        temp.enemy_wave_3 = int.Parse(_enemy_wave_3);
		        // Parsing stops at the first bad cell. For example, "abc" in data[7] throws
		        // FormatException before enemy_wave_4 to enemy_wave_10 are assigned.
		        string _enemy_wave_4 = data[7];
		        if(_enemy_wave_4 == null || _enemy_wave_4.Trim().Equals(string.Empty)){
			        _enemy_wave_4 = "0";
		        }
		        temp.enemy_wave_4 = int.Parse(_enemy_wave_4);
		        string _enemy_wave_5 = data[8];
		        if(_enemy_wave_5 == null || _enemy_wave_5.Trim().Equals(string.Empty)){
			        _enemy_wave_5 = "0";
		        }
		        temp.enemy_wave_5 = int.Parse(_enemy_wave_5);
		        string _enemy_wave_6 = data[9];
		        if(_enemy_wave_6 == null || _enemy_wave_6.Trim().Equals(string.Empty)){
			        _enemy_wave_6 = "0";
		        }
		        temp.enemy_wave_6 = int.Parse(_enemy_wave_6);
		        string _enemy_wave_7 = data[10];
		        if(_enemy_wave_7 == null || _enemy_wave_7.Trim().Equals(string.Empty)){
			        _enemy_wave_7 = "0";
		        }
		        temp.enemy_wave_7 = int.Parse(_enemy_wave_7);
		        string _enemy_wave_8 = data[11];
		        if(_enemy_wave_8 == null || _enemy_wave_8.Trim().Equals(string.Empty)){
			        _enemy_wave_8 = "0";
		        }
		        temp.enemy_wave_8 = int.Parse(_enemy_wave_8);
		        string _enemy_wave_9 = data[12];
		        if(_enemy_wave_9 == null || _enemy_wave_9.Trim().Equals(string.Empty)){
			        _enemy_wave_9 = "0";
		        }
		        temp.enemy_wave_9 = int.Parse(_enemy_wave_9);
		        // data[13] is the highest index read, so rows need at least fourteen cells or this
		        // line throws IndexOutOfRangeException.
		        string _enemy_wave_10 = data[13];
		        if(_enemy_wave_10 == null || _enemy_wave_10.Trim().Equals(string.Empty)){
			        _enemy_wave_10 = "0";
		        }
		        // Cells after data[13] are never read, so trailing extra columns are ignored.
		        temp.enemy_wave_10 = int.Parse(_enemy_wave_10);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
