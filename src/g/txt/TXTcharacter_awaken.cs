/*
 * Defines a row type with a plus value and six awaken_attr integers, and the Load overload that
 * fills it. The delegate reads data[0] into plus and data[1] to data[6] into awaken_attr_0 to
 * awaken_attr_5. Null or whitespace cells become 0 before int.Parse. The delegate is then passed
 * to GTXTStorage.ReadTXT with path, storage and gtxt.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTcharacter_awaken : GTXT
		{
			public int plus;
			public int awaken_attr_0;
			public int awaken_attr_1;
			public int awaken_attr_2;
			public int awaken_attr_3;
			public int awaken_attr_4;
			public int awaken_attr_5;
		}

        public static void Load(string path, GTXTStorage storage, TXTcharacter_awaken gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // Casting to TXTcharacter_awaken throws InvalidCastException for any other row
                // type.
                TXTcharacter_awaken temp = (TXTcharacter_awaken)row;
		        // Unlike most rows in this factory, the first column is plus rather than an id,
		        // and it is parsed the same way.
		        string _plus = data[0];
		        if(_plus == null || _plus.Trim().Equals(string.Empty)){
			        _plus = "0";
		        }
		        temp.plus = int.Parse(_plus);
		        // awaken_attr_n is read from data[n + 1]. The suffix starts at 0, so awaken_attr_0
		        // is data[1] and awaken_attr_5 is data[6].
		        string _awaken_attr_0 = data[1];
		        if(_awaken_attr_0 == null || _awaken_attr_0.Trim().Equals(string.Empty)){
			        _awaken_attr_0 = "0";
		        }
		        temp.awaken_attr_0 = int.Parse(_awaken_attr_0);
		        string _awaken_attr_1 = data[2];
		        // A blank cell sets that attribute to 0 without affecting its neighbours, since
		        // each cell is checked on its own.
		        if(_awaken_attr_1 == null || _awaken_attr_1.Trim().Equals(string.Empty)){
			        _awaken_attr_1 = "0";
		        }
		        temp.awaken_attr_1 = int.Parse(_awaken_attr_1);
		        string _awaken_attr_2 = data[3];
		        if(_awaken_attr_2 == null || _awaken_attr_2.Trim().Equals(string.Empty)){
			        _awaken_attr_2 = "0";
		        }
		        temp.awaken_attr_2 = int.Parse(_awaken_attr_2);
		        string _awaken_attr_3 = data[4];
		        if(_awaken_attr_3 == null || _awaken_attr_3.Trim().Equals(string.Empty)){
			        _awaken_attr_3 = "0";
		        }
		        temp.awaken_attr_3 = int.Parse(_awaken_attr_3);
		        string _awaken_attr_4 = data[5];
		        if(_awaken_attr_4 == null || _awaken_attr_4.Trim().Equals(string.Empty)){
			        _awaken_attr_4 = "0";
		        }
		        temp.awaken_attr_4 = int.Parse(_awaken_attr_4);
		        // data[6] is the highest index read, so each row needs at least seven cells.
		        string _awaken_attr_5 = data[6];
		        if(_awaken_attr_5 == null || _awaken_attr_5.Trim().Equals(string.Empty)){
			        _awaken_attr_5 = "0";
		        }
		        // Non-numeric text throws FormatException from int.Parse. Values beyond the int
		        // range throw OverflowException.
		        temp.awaken_attr_5 = int.Parse(_awaken_attr_5);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
