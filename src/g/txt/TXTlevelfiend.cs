/*
 * Fills a TXTlevelfiend row from a 13-column text table: Load builds a callback that parses id and
 * ten enemy_wave cells as integers, turning null or blank cells into 0, copies name and drop as
 * raw text, and passes the callback with path, storage and gtxt to GTXTStorage.ReadTXT. Cells are
 * read by fixed index, so the column order must match the code.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTlevelfiend : GTXT
		{
			public int id;
			public string name;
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
			public string drop;
		}

        public static void Load(string path, GTXTStorage storage, TXTlevelfiend gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // row must be a TXTlevelfiend; another GTXT subtype makes this cast throw
                // InvalidCastException.
                TXTlevelfiend temp = (TXTlevelfiend)row;
		        string _id = data[0];
		        // A null or whitespace-only id, such as "  ", is replaced by "0" so int.Parse
		        // yields 0 instead of throwing FormatException.
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        temp.name = data[1];
		        // enemy_wave_1 to enemy_wave_10 come from cells 2 to 11, each index being the wave
		        // number plus one.
		        string _enemy_wave_1 = data[2];
		        if(_enemy_wave_1 == null || _enemy_wave_1.Trim().Equals(string.Empty)){
			        _enemy_wave_1 = "0";
		        }
		        temp.enemy_wave_1 = int.Parse(_enemy_wave_1);
		        string _enemy_wave_2 = data[3];
		        if(_enemy_wave_2 == null || _enemy_wave_2.Trim().Equals(string.Empty)){
			        _enemy_wave_2 = "0";
		        }
		        temp.enemy_wave_2 = int.Parse(_enemy_wave_2);
		        string _enemy_wave_3 = data[4];
		        if(_enemy_wave_3 == null || _enemy_wave_3.Trim().Equals(string.Empty)){
			        _enemy_wave_3 = "0";
		        }
		        temp.enemy_wave_3 = int.Parse(_enemy_wave_3);
		        string _enemy_wave_4 = data[5];
		        if(_enemy_wave_4 == null || _enemy_wave_4.Trim().Equals(string.Empty)){
			        _enemy_wave_4 = "0";
		        }
		        temp.enemy_wave_4 = int.Parse(_enemy_wave_4);
		        string _enemy_wave_5 = data[6];
		        if(_enemy_wave_5 == null || _enemy_wave_5.Trim().Equals(string.Empty)){
			        _enemy_wave_5 = "0";
		        }
		        temp.enemy_wave_5 = int.Parse(_enemy_wave_5);
		        string _enemy_wave_6 = data[7];
		        if(_enemy_wave_6 == null || _enemy_wave_6.Trim().Equals(string.Empty)){
			        _enemy_wave_6 = "0";
		        }
		        temp.enemy_wave_6 = int.Parse(_enemy_wave_6);
		        string _enemy_wave_7 = data[8];
		        if(_enemy_wave_7 == null || _enemy_wave_7.Trim().Equals(string.Empty)){
			        _enemy_wave_7 = "0";
		        }
		        temp.enemy_wave_7 = int.Parse(_enemy_wave_7);
		        string _enemy_wave_8 = data[9];
		        if(_enemy_wave_8 == null || _enemy_wave_8.Trim().Equals(string.Empty)){
			        _enemy_wave_8 = "0";
		        }
		        temp.enemy_wave_8 = int.Parse(_enemy_wave_8);
		        // Non-blank text still has to be an integer: "1.5" or "abc" makes int.Parse throw
		        // FormatException.
		        string _enemy_wave_9 = data[10];
		        if(_enemy_wave_9 == null || _enemy_wave_9.Trim().Equals(string.Empty)){
			        _enemy_wave_9 = "0";
		        }
		        temp.enemy_wave_9 = int.Parse(_enemy_wave_9);
		        string _enemy_wave_10 = data[11];
		        if(_enemy_wave_10 == null || _enemy_wave_10.Trim().Equals(string.Empty)){
			        _enemy_wave_10 = "0";
		        }
		        temp.enemy_wave_10 = int.Parse(_enemy_wave_10);
		        // drop is the last column, cell 12, stored as raw text; a 12-cell row throws
		        // IndexOutOfRangeException here.
		        temp.drop = data[12];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
