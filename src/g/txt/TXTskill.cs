/*
 * Fills a TXTskill row from a 30-column text table. Load builds a callback that casts the GTXT row
 * and walks cells 0 to 29 by fixed position: name, description, description2 and range are copied
 * as raw text, and every other cell is parsed with int.Parse after a null or blank cell is turned
 * into 0. The callback is passed with path, storage and gtxt to GTXTStorage.ReadTXT. Adding or
 * moving a column shifts all later indices, so the field list and the cell indices must be changed
 * together.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTskill : GTXT
		{
			public int id;
			public int lv;
			public string name;
			public string description;
			public string description2;
			public int icon;
			public int target_type;
			public int damage;
			public int health_factor;
			public int attrribute;
			public string range;
			public int accuracy_1;
			public int ai_tag;
			public int move;
			public int mp;
			public int tag_attack;
			public int times_1;
			public int skill_max;
			public int buff_1;
			public int buff_1_condition;
			public int buff_1_turns;
			public int buff_1_target;
			public int buff_2;
			public int buff_2_condition;
			public int buff_2_turns;
			public int buff_2_target;
			public int buff_3;
			public int buff_3_condition;
			public int buff_3_turns;
			public int buff_3_target;
		}

        public static void Load(string path, GTXTStorage storage, TXTskill gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // row has to be a TXTskill; any other GTXT subtype makes the cast throw
                // InvalidCastException.
                TXTskill temp = (TXTskill)row;
		        string _id = data[0];
		        // An id cell that is null, empty or only spaces becomes "0", giving id 0; the same
		        // guard repeats for each numeric cell below.
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _lv = data[1];
		        if(_lv == null || _lv.Trim().Equals(string.Empty)){
			        _lv = "0";
		        }
		        temp.lv = int.Parse(_lv);
		        // Cells 2 to 4 hold name, description and description2 and are kept verbatim, even
		        // when empty.
		        temp.name = data[2];
		        temp.description = data[3];
		        temp.description2 = data[4];
		        // icon at cell 5 is an int, unlike the text columns before it; a non-numeric icon
		        // value makes int.Parse throw FormatException.
		        string _icon = data[5];
		        if(_icon == null || _icon.Trim().Equals(string.Empty)){
			        _icon = "0";
		        }
		        temp.icon = int.Parse(_icon);
		        string _target_type = data[6];
		        if(_target_type == null || _target_type.Trim().Equals(string.Empty)){
			        _target_type = "0";
		        }
		        temp.target_type = int.Parse(_target_type);
		        string _damage = data[7];
		        if(_damage == null || _damage.Trim().Equals(string.Empty)){
			        _damage = "0";
		        }
		        temp.damage = int.Parse(_damage);
		        string _health_factor = data[8];
		        if(_health_factor == null || _health_factor.Trim().Equals(string.Empty)){
			        _health_factor = "0";
		        }
		        temp.health_factor = int.Parse(_health_factor);
		        // attrribute reads cell 9, just before the text range cell.
		        string _attrribute = data[9];
		        if(_attrribute == null || _attrribute.Trim().Equals(string.Empty)){
			        _attrribute = "0";
		        }
		        temp.attrribute = int.Parse(_attrribute);
		        // range (cell 10) is stored as text without parsing, so any format is accepted at
		        // this step.
		        temp.range = data[10];
		        // Cells 11 to 17 (accuracy_1 through skill_max) are integers; for example a blank
		        // mp cell at 14 yields mp 0.
		        string _accuracy_1 = data[11];
		        if(_accuracy_1 == null || _accuracy_1.Trim().Equals(string.Empty)){
			        _accuracy_1 = "0";
		        }
		        temp.accuracy_1 = int.Parse(_accuracy_1);
		        string _ai_tag = data[12];
		        if(_ai_tag == null || _ai_tag.Trim().Equals(string.Empty)){
			        _ai_tag = "0";
		        }
		        temp.ai_tag = int.Parse(_ai_tag);
		        string _move = data[13];
		        if(_move == null || _move.Trim().Equals(string.Empty)){
			        _move = "0";
		        }
		        temp.move = int.Parse(_move);
		        string _mp = data[14];
		        if(_mp == null || _mp.Trim().Equals(string.Empty)){
			        _mp = "0";
		        }
		        temp.mp = int.Parse(_mp);
		        string _tag_attack = data[15];
		        if(_tag_attack == null || _tag_attack.Trim().Equals(string.Empty)){
			        _tag_attack = "0";
		        }
		        temp.tag_attack = int.Parse(_tag_attack);
		        string _times_1 = data[16];
		        if(_times_1 == null || _times_1.Trim().Equals(string.Empty)){
			        _times_1 = "0";
		        }
		        temp.times_1 = int.Parse(_times_1);
		        string _skill_max = data[17];
		        if(_skill_max == null || _skill_max.Trim().Equals(string.Empty)){
			        _skill_max = "0";
		        }
		        temp.skill_max = int.Parse(_skill_max);
		        // The three buff groups take four cells each in the order buff, condition, turns,
		        // target: buff_1 at 18 to 21, buff_2 at 22 to 25 and buff_3 at 26 to 29, so buff_n
		        // starts at cell 14 + 4n.
		        string _buff_1 = data[18];
		        if(_buff_1 == null || _buff_1.Trim().Equals(string.Empty)){
			        _buff_1 = "0";
		        }
		        temp.buff_1 = int.Parse(_buff_1);
		        string _buff_1_condition = data[19];
		        if(_buff_1_condition == null || _buff_1_condition.Trim().Equals(string.Empty)){
			        _buff_1_condition = "0";
		        }
		        temp.buff_1_condition = int.Parse(_buff_1_condition);
		        string _buff_1_turns = data[20];
		        if(_buff_1_turns == null || _buff_1_turns.Trim().Equals(string.Empty)){
			        _buff_1_turns = "0";
		        }
		        temp.buff_1_turns = int.Parse(_buff_1_turns);
		        string _buff_1_target = data[21];
		        if(_buff_1_target == null || _buff_1_target.Trim().Equals(string.Empty)){
			        _buff_1_target = "0";
		        }
		        temp.buff_1_target = int.Parse(_buff_1_target);
		        // Shifting any buff column by one would misassign all later buff values with no
		        // error, since each is just an int.
		        string _buff_2 = data[22];
		        if(_buff_2 == null || _buff_2.Trim().Equals(string.Empty)){
			        _buff_2 = "0";
		        }
		        temp.buff_2 = int.Parse(_buff_2);
		        string _buff_2_condition = data[23];
		        if(_buff_2_condition == null || _buff_2_condition.Trim().Equals(string.Empty)){
			        _buff_2_condition = "0";
		        }
		        temp.buff_2_condition = int.Parse(_buff_2_condition);
		        string _buff_2_turns = data[24];
		        if(_buff_2_turns == null || _buff_2_turns.Trim().Equals(string.Empty)){
			        _buff_2_turns = "0";
		        }
		        temp.buff_2_turns = int.Parse(_buff_2_turns);
		        string _buff_2_target = data[25];
		        if(_buff_2_target == null || _buff_2_target.Trim().Equals(string.Empty)){
			        _buff_2_target = "0";
		        }
		        temp.buff_2_target = int.Parse(_buff_2_target);
		        string _buff_3 = data[26];
		        if(_buff_3 == null || _buff_3.Trim().Equals(string.Empty)){
			        _buff_3 = "0";
		        }
		        temp.buff_3 = int.Parse(_buff_3);
		        string _buff_3_condition = data[27];
		        if(_buff_3_condition == null || _buff_3_condition.Trim().Equals(string.Empty)){
			        _buff_3_condition = "0";
		        }
		        temp.buff_3_condition = int.Parse(_buff_3_condition);
		        string _buff_3_turns = data[28];
		        if(_buff_3_turns == null || _buff_3_turns.Trim().Equals(string.Empty)){
			        _buff_3_turns = "0";
		        }
		        temp.buff_3_turns = int.Parse(_buff_3_turns);
		        // Cell 29 is the last read; a row with fewer than 30 cells throws
		        // IndexOutOfRangeException at this index.
		        string _buff_3_target = data[29];
		        if(_buff_3_target == null || _buff_3_target.Trim().Equals(string.Empty)){
			        _buff_3_target = "0";
		        }
		        temp.buff_3_target = int.Parse(_buff_3_target);
            };
            // The gtxt argument's static type selects this Load overload among the TXTFactory Load
            // methods.
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
