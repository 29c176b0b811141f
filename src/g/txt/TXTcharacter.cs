/*
 * Defines the character row type and its Load overload, which parses a positional data array into
 * 35 fields. Cells 0 to 32 must be present. Cells 33 and 34 are optional and default to 0 when the
 * array is too short. Every numeric cell that is null or whitespace counts as 0. The other numeric
 * cells go through int.Parse, except group, which uses short.Parse. name is the only text field
 * and is stored raw. The delegate is passed with path, storage and gtxt to GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTcharacter : GTXT
		{
			public int id;
			public string name;
			public int rare;
			public int type;
			public short group;
			public int element;
			public int maxlv;
			public int hp;
			public int hp_grow;
			public int str;
			public int str_grow;
			public int def;
			public int def_grow;
			public int inte;
			public int inte_grow;
			public int res;
			public int res_grow;
			public int speed;
			public int mp;
			public int mp_start;
			public int mp_recovery;
			public int crit;
			public int accuracy;
			public int dodge;
			public int skill_1;
			public int skill_2;
			public int skill_3;
			public int skill_4;
			public int p_skill_1;
			public int p_skill_2;
			public int p_skill_3;
			public int ai_id;
			public int awaken_type;
			public int resolve_item_id;
			public int prefab_id;
		}

        public static void Load(string path, GTXTStorage storage, TXTcharacter gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The row must be a TXTcharacter; any other GTXT subtype makes this cast throw
                // InvalidCastException.
                TXTcharacter temp = (TXTcharacter)row;
		        // Fields are read strictly by position, so the column order in the data must match
		        // the field order declared above.
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        // name is stored as read: null stays null and whitespace is not trimmed.
		        temp.name = data[1];
		        string _rare = data[2];
		        if(_rare == null || _rare.Trim().Equals(string.Empty)){
			        _rare = "0";
		        }
		        temp.rare = int.Parse(_rare);
		        string _type = data[3];
		        if(_type == null || _type.Trim().Equals(string.Empty)){
			        _type = "0";
		        }
		        temp.type = int.Parse(_type);
		        string _group = data[4];
		        if(_group == null || _group.Trim().Equals(string.Empty)){
			        _group = "0";
		        }
		        // group is parsed as a short, so values outside -32768..32767 throw
		        // OverflowException. For example, "32768" fails while "32767" passes.
		        temp.group = short.Parse(_group);
		        string _element = data[5];
		        if(_element == null || _element.Trim().Equals(string.Empty)){
			        _element = "0";
		        }
		        temp.element = int.Parse(_element);
		        string _maxlv = data[6];
		        if(_maxlv == null || _maxlv.Trim().Equals(string.Empty)){
			        _maxlv = "0";
		        }
		        temp.maxlv = int.Parse(_maxlv);
		        // From data[7] to data[16], each stat is immediately followed by its _grow value.
		        // hp/hp_grow sit at 7/8, str/str_grow at 9/10, def/def_grow at 11/12,
		        // inte/inte_grow at 13/14 and res/res_grow at 15/16.
		        string _hp = data[7];
		        if(_hp == null || _hp.Trim().Equals(string.Empty)){
			        _hp = "0";
		        }
		        temp.hp = int.Parse(_hp);
		        string _hp_grow = data[8];
		        if(_hp_grow == null || _hp_grow.Trim().Equals(string.Empty)){
			        _hp_grow = "0";
		        }
		        temp.hp_grow = int.Parse(_hp_grow);
		        // A missing value here gives str 0 but leaves str_grow to be read independently
		        // from data[10], so one blank cell does not affect its pair.
		        string _str = data[9];
		        if(_str == null || _str.Trim().Equals(string.Empty)){
			        _str = "0";
		        }
		        temp.str = int.Parse(_str);
		        string _str_grow = data[10];
		        if(_str_grow == null || _str_grow.Trim().Equals(string.Empty)){
			        _str_grow = "0";
		        }
		        temp.str_grow = int.Parse(_str_grow);
		        string _def = data[11];
		        if(_def == null || _def.Trim().Equals(string.Empty)){
			        _def = "0";
		        }
		        temp.def = int.Parse(_def);
		        string _def_grow = data[12];
		        if(_def_grow == null || _def_grow.Trim().Equals(string.Empty)){
			        _def_grow = "0";
		        }
		        temp.def_grow = int.Parse(_def_grow);
		        string _inte = data[13];
		        if(_inte == null || _inte.Trim().Equals(string.Empty)){
			        _inte = "0";
		        }
		        temp.inte = int.Parse(_inte);
		        string _inte_grow = data[14];
		        if(_inte_grow == null || _inte_grow.Trim().Equals(string.Empty)){
			        _inte_grow = "0";
		        }
		        temp.inte_grow = int.Parse(_inte_grow);
		        string _res = data[15];
		        if(_res == null || _res.Trim().Equals(string.Empty)){
			        _res = "0";
		        }
		        temp.res = int.Parse(_res);
		        string _res_grow = data[16];
		        if(_res_grow == null || _res_grow.Trim().Equals(string.Empty)){
			        _res_grow = "0";
		        }
		        temp.res_grow = int.Parse(_res_grow);
		        string _speed = data[17];
		        if(_speed == null || _speed.Trim().Equals(string.Empty)){
			        _speed = "0";
		        }
		        temp.speed = int.Parse(_speed);
		        // mp, mp_start and mp_recovery occupy data[18] to data[20] in that order.
		        string _mp = data[18];
		        if(_mp == null || _mp.Trim().Equals(string.Empty)){
			        _mp = "0";
		        }
		        temp.mp = int.Parse(_mp);
		        string _mp_start = data[19];
		        if(_mp_start == null || _mp_start.Trim().Equals(string.Empty)){
			        _mp_start = "0";
		        }
		        temp.mp_start = int.Parse(_mp_start);
		        string _mp_recovery = data[20];
		        if(_mp_recovery == null || _mp_recovery.Trim().Equals(string.Empty)){
			        _mp_recovery = "0";
		        }
		        temp.mp_recovery = int.Parse(_mp_recovery);
		        // crit, accuracy and dodge follow at data[21] to data[23]. Their blank cells also
		        // become 0.
		        string _crit = data[21];
		        if(_crit == null || _crit.Trim().Equals(string.Empty)){
			        _crit = "0";
		        }
		        temp.crit = int.Parse(_crit);
		        string _accuracy = data[22];
		        if(_accuracy == null || _accuracy.Trim().Equals(string.Empty)){
			        _accuracy = "0";
		        }
		        temp.accuracy = int.Parse(_accuracy);
		        string _dodge = data[23];
		        if(_dodge == null || _dodge.Trim().Equals(string.Empty)){
			        _dodge = "0";
		        }
		        temp.dodge = int.Parse(_dodge);
		        // skill_n is read from data[23 + n]. So skill_1 is data[24] and skill_4 is
		        // data[27].
		        string _skill_1 = data[24];
		        if(_skill_1 == null || _skill_1.Trim().Equals(string.Empty)){
			        _skill_1 = "0";
		        }
		        temp.skill_1 = int.Parse(_skill_1);
		        string _skill_2 = data[25];
		        if(_skill_2 == null || _skill_2.Trim().Equals(string.Empty)){
			        _skill_2 = "0";
		        }
		        temp.skill_2 = int.Parse(_skill_2);
		        string _skill_3 = data[26];
		        if(_skill_3 == null || _skill_3.Trim().Equals(string.Empty)){
			        _skill_3 = "0";
		        }
		        temp.skill_3 = int.Parse(_skill_3);
		        string _skill_4 = data[27];
		        if(_skill_4 == null || _skill_4.Trim().Equals(string.Empty)){
			        _skill_4 = "0";
		        }
		        temp.skill_4 = int.Parse(_skill_4);
		        // p_skill_n is read from data[27 + n]. So p_skill_1 is data[28] and p_skill_3 is
		        // data[30].
		        string _p_skill_1 = data[28];
		        if(_p_skill_1 == null || _p_skill_1.Trim().Equals(string.Empty)){
			        _p_skill_1 = "0";
		        }
		        temp.p_skill_1 = int.Parse(_p_skill_1);
		        string _p_skill_2 = data[29];
		        if(_p_skill_2 == null || _p_skill_2.Trim().Equals(string.Empty)){
			        _p_skill_2 = "0";
		        }
		        temp.p_skill_2 = int.Parse(_p_skill_2);
		        string _p_skill_3 = data[30];
		        if(_p_skill_3 == null || _p_skill_3.Trim().Equals(string.Empty)){
			        _p_skill_3 = "0";
		        }
		        temp.p_skill_3 = int.Parse(_p_skill_3);
		        string _ai_id = data[31];
		        if(_ai_id == null || _ai_id.Trim().Equals(string.Empty)){
			        _ai_id = "0";
		        }
		        temp.ai_id = int.Parse(_ai_id);
		        // data[32] is the last column read without a length check. Any row with fewer than
		        // 33 cells throws IndexOutOfRangeException at or before this line.
		        string _awaken_type = data[32];
		        if(_awaken_type == null || _awaken_type.Trim().Equals(string.Empty)){
			        _awaken_type = "0";
		        }
		        temp.awaken_type = int.Parse(_awaken_type);
		        // The length check makes this column optional. A 33-cell row yields null here,
		        // which becomes "0", so resolve_item_id is 0.
		        string _resolve_item_id = data.Length > 33 ? data[33] : null;
		        if(_resolve_item_id == null || _resolve_item_id.Trim().Equals(string.Empty)){
			        _resolve_item_id = "0";
		        }
		        temp.resolve_item_id = int.Parse(_resolve_item_id);
		        // prefab_id is likewise optional. A 34-cell row sets resolve_item_id from data[33]
		        // but gives prefab_id 0, and only rows of 35 or more cells supply both.
		        string _prefab_id = data.Length > 34 ? data[34] : null;
		        if(_prefab_id == null || _prefab_id.Trim().Equals(string.Empty)){
			        _prefab_id = "0";
		        }
		        // Cells past index 34 are never read, so additional trailing columns in the data
		        // have no effect on the row.
		        temp.prefab_id = int.Parse(_prefab_id);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
