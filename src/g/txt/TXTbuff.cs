/*
 * Defines the TXTbuff row type, with one string and ten integer fields, and the Load overload that
 * fills it from a data array. The delegate reads the fields from data[0] to data[10] in
 * declaration order. name is copied as given. Every numeric cell that is null or blank becomes "0"
 * before int.Parse, so empty numeric cells never throw. GTXTStorage.ReadTXT receives the delegate
 * along with path, storage and gtxt.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTbuff : GTXT
		{
			public int id;
			public string name;
			public int buff_type;
			public int range_value;
			public int per_value;
			public int x_value;
			public int y;
			public int rate;
			public int upgrade_row;
			public int increase;
			public int upgrade_value;
		}

        public static void Load(string path, GTXTStorage storage, TXTbuff gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The cast ties this delegate to TXTbuff rows. Passing it a row of another GTXT
                // subtype throws InvalidCastException.
                TXTbuff temp = (TXTbuff)row;
		        // Columns are positional, not matched by header: moving a column in the data
		        // shifts every later field by one.
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        // name gets no blank check and no trimming. A null cell stays null, and "  " stays
		        // as two spaces.
		        temp.name = data[1];
		        string _buff_type = data[2];
		        if(_buff_type == null || _buff_type.Trim().Equals(string.Empty)){
			        _buff_type = "0";
		        }
		        temp.buff_type = int.Parse(_buff_type);
		        string _range_value = data[3];
		        if(_range_value == null || _range_value.Trim().Equals(string.Empty)){
			        _range_value = "0";
		        }
		        temp.range_value = int.Parse(_range_value);
		        string _per_value = data[4];
		        if(_per_value == null || _per_value.Trim().Equals(string.Empty)){
			        _per_value = "0";
		        }
		        temp.per_value = int.Parse(_per_value);
		        // The fields x_value and y sit in adjacent cells 5 and 6. Both follow the same
		        // blank-to-zero rule.
		        string _x_value = data[5];
		        if(_x_value == null || _x_value.Trim().Equals(string.Empty)){
			        _x_value = "0";
		        }
		        temp.x_value = int.Parse(_x_value);
		        string _y = data[6];
		        if(_y == null || _y.Trim().Equals(string.Empty)){
			        _y = "0";
		        }
		        temp.y = int.Parse(_y);
		        string _rate = data[7];
		        if(_rate == null || _rate.Trim().Equals(string.Empty)){
			        _rate = "0";
		        }
		        temp.rate = int.Parse(_rate);
		        string _upgrade_row = data[8];
		        if(_upgrade_row == null || _upgrade_row.Trim().Equals(string.Empty)){
			        _upgrade_row = "0";
		        }
		        temp.upgrade_row = int.Parse(_upgrade_row);
		        string _increase = data[9];
		        if(_increase == null || _increase.Trim().Equals(string.Empty)){
			        _increase = "0";
		        }
		        temp.increase = int.Parse(_increase);
		        // Index 10 is the highest read, so rows with fewer than eleven cells throw
		        // IndexOutOfRangeException. Extra cells beyond index 10 are ignored.
		        string _upgrade_value = data[10];
		        if(_upgrade_value == null || _upgrade_value.Trim().Equals(string.Empty)){
			        _upgrade_value = "0";
		        }
		        // Values outside the int range, such as "3000000000", make int.Parse throw
		        // OverflowException.
		        temp.upgrade_value = int.Parse(_upgrade_value);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
