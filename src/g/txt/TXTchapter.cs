/*
 * Defines the chapter row type and the Load overload that fills it. The anonymous delegate maps
 * data[0] to id and data[1] and data[2] to the raw strings name and pic. It maps data[3] to
 * chara_bonus_icon and data[4] to data[13] to level_1 through level_10. Null or whitespace numeric
 * cells become 0 before int.Parse. The delegate, path, storage and gtxt go to GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTchapter : GTXT
		{
			public int id;
			public string name;
			public string pic;
			public int chara_bonus_icon;
			public int level_1;
			public int level_2;
			public int level_3;
			public int level_4;
			public int level_5;
			public int level_6;
			public int level_7;
			public int level_8;
			public int level_9;
			public int level_10;
		}

        public static void Load(string path, GTXTStorage storage, TXTchapter gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The delegate assumes the row is a TXTchapter; the cast throws
                // InvalidCastException otherwise.
                TXTchapter temp = (TXTchapter)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        // name and pic are kept exactly as read. A null cell leaves the field null rather
		        // than empty.
		        temp.name = data[1];
		        temp.pic = data[2];
		        string _chara_bonus_icon = data[3];
		        if(_chara_bonus_icon == null || _chara_bonus_icon.Trim().Equals(string.Empty)){
			        _chara_bonus_icon = "0";
		        }
		        temp.chara_bonus_icon = int.Parse(_chara_bonus_icon);
		        // level_n is read from data[n + 3]. For example, level_1 comes from data[4] and
		        // level_10 from data[13].
		        string _level_1 = data[4];
		        // A blank level cell gives a level field of 0, the same value an explicit "0"
		        // produces.
		        if(_level_1 == null || _level_1.Trim().Equals(string.Empty)){
			        _level_1 = "0";
		        }
		        temp.level_1 = int.Parse(_level_1);
		        string _level_2 = data[5];
		        if(_level_2 == null || _level_2.Trim().Equals(string.Empty)){
			        _level_2 = "0";
		        }
		        temp.level_2 = int.Parse(_level_2);
		        string _level_3 = data[6];
		        if(_level_3 == null || _level_3.Trim().Equals(string.Empty)){
			        _level_3 = "0";
		        }
		        temp.level_3 = int.Parse(_level_3);
		        string _level_4 = data[7];
		        if(_level_4 == null || _level_4.Trim().Equals(string.Empty)){
			        _level_4 = "0";
		        }
		        temp.level_4 = int.Parse(_level_4);
		        string _level_5 = data[8];
		        if(_level_5 == null || _level_5.Trim().Equals(string.Empty)){
			        _level_5 = "0";
		        }
		        temp.level_5 = int.Parse(_level_5);
		        string _level_6 = data[9];
		        if(_level_6 == null || _level_6.Trim().Equals(string.Empty)){
			        _level_6 = "0";
		        }
		        temp.level_6 = int.Parse(_level_6);
		        string _level_7 = data[10];
		        if(_level_7 == null || _level_7.Trim().Equals(string.Empty)){
			        _level_7 = "0";
		        }
		        temp.level_7 = int.Parse(_level_7);
		        string _level_8 = data[11];
		        if(_level_8 == null || _level_8.Trim().Equals(string.Empty)){
			        _level_8 = "0";
		        }
		        temp.level_8 = int.Parse(_level_8);
		        string _level_9 = data[12];
		        if(_level_9 == null || _level_9.Trim().Equals(string.Empty)){
			        _level_9 = "0";
		        }
		        temp.level_9 = int.Parse(_level_9);
		        // data[13] is the highest index read, so rows need fourteen cells. Shorter rows
		        // throw IndexOutOfRangeException here or earlier.
		        string _level_10 = data[13];
		        if(_level_10 == null || _level_10.Trim().Equals(string.Empty)){
			        _level_10 = "0";
		        }
		        // A non-numeric level cell such as "a" throws FormatException, which leaves the
		        // level fields after it unset on this row.
		        temp.level_10 = int.Parse(_level_10);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
