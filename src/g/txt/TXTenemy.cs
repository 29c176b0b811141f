/*
 * Defines an enemy row type and its Load overload. The delegate parses data[0] to data[7] into
 * integer fields, mapping null or whitespace cells to 0. It stores data[8] unchanged as the string
 * pskill. It then passes the delegate to GTXTStorage.ReadTXT with path, storage and gtxt.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTenemy : GTXT
		{
			public int id;
			public int character;
			public int lv;
			public int hp;
			public int str;
			public int def;
			public int inte;
			public int res;
			public string pskill;
		}

        public static void Load(string path, GTXTStorage storage, TXTenemy gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The cast requires a TXTenemy row and throws InvalidCastException for any other
                // type.
                TXTenemy temp = (TXTenemy)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        // character and lv come from data[1] and data[2]. Blank cells make them 0.
		        string _character = data[1];
		        if(_character == null || _character.Trim().Equals(string.Empty)){
			        _character = "0";
		        }
		        temp.character = int.Parse(_character);
		        string _lv = data[2];
		        if(_lv == null || _lv.Trim().Equals(string.Empty)){
			        _lv = "0";
		        }
		        temp.lv = int.Parse(_lv);
		        // hp, str, def, inte and res follow in data[3] to data[7], in that order.
		        string _hp = data[3];
		        if(_hp == null || _hp.Trim().Equals(string.Empty)){
			        _hp = "0";
		        }
		        temp.hp = int.Parse(_hp);
		        string _str = data[4];
		        if(_str == null || _str.Trim().Equals(string.Empty)){
			        _str = "0";
		        }
		        temp.str = int.Parse(_str);
		        string _def = data[5];
		        if(_def == null || _def.Trim().Equals(string.Empty)){
			        _def = "0";
		        }
		        temp.def = int.Parse(_def);
		        string _inte = data[6];
		        if(_inte == null || _inte.Trim().Equals(string.Empty)){
			        _inte = "0";
		        }
		        temp.inte = int.Parse(_inte);
		        string _res = data[7];
		        if(_res == null || _res.Trim().Equals(string.Empty)){
			        _res = "0";
		        }
		        temp.res = int.Parse(_res);
		        // pskill is kept as the raw cell text with no parsing or blank default. Since
		        // data[8] is read, rows need nine cells.
		        temp.pskill = data[8];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
