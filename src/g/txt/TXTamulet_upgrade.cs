/*
 * Defines a four-integer row type for amulet upgrade data and the Load overload that fills it. The
 * anonymous ReadRowExecuter reads data[0] to data[3] in field order. Each cell is mapped to 0 when
 * it is null or whitespace, then passed to int.Parse. The delegate is handed to
 * GTXTStorage.ReadTXT with the caller's path, storage and gtxt.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTamulet_upgrade : GTXT
		{
			public int rare;
			public int need_gold;
			public int need_item;
			public int need_num;
		}

        public static void Load(string path, GTXTStorage storage, TXTamulet_upgrade gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The cast requires the row object to be a TXTamulet_upgrade; any other GTXT
                // subtype throws InvalidCastException.
                TXTamulet_upgrade temp = (TXTamulet_upgrade)row;
		        string _rare = data[0];
		        // A cell of "   " trims to empty and becomes "0", so rare is 0. It is not possible
		        // to tell that apart from a cell that literally holds 0.
		        if(_rare == null || _rare.Trim().Equals(string.Empty)){
			        _rare = "0";
		        }
		        temp.rare = int.Parse(_rare);
		        string _need_gold = data[1];
		        if(_need_gold == null || _need_gold.Trim().Equals(string.Empty)){
			        _need_gold = "0";
		        }
		        temp.need_gold = int.Parse(_need_gold);
		        string _need_item = data[2];
		        if(_need_item == null || _need_item.Trim().Equals(string.Empty)){
			        _need_item = "0";
		        }
		        temp.need_item = int.Parse(_need_item);
		        string _need_num = data[3];
		        // data[3] is the last column read, so each data array needs at least four cells or
		        // this line throws IndexOutOfRangeException.
		        if(_need_num == null || _need_num.Trim().Equals(string.Empty)){
			        _need_num = "0";
		        }
		        temp.need_num = int.Parse(_need_num);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
