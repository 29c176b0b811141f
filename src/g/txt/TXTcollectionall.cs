/*
 * Defines a four-integer collection row and its Load overload. The delegate fills id, need_item_id
 * and need_item_num from data[0] to data[2] with the blank-to-zero rule. It parses gift_id from
 * data[3] without that default. GTXTStorage.ReadTXT then receives the delegate with path, storage
 * and gtxt.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTcollectionall : GTXT
		{
			public int id;
			public int need_item_id;
			public int need_item_num;
			public int gift_id;
		}

        public static void Load(string path, GTXTStorage storage, TXTcollectionall gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The row passed in must be a TXTcollectionall, or the cast throws
                // InvalidCastException.
                TXTcollectionall temp = (TXTcollectionall)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _need_item_id = data[1];
		        if(_need_item_id == null || _need_item_id.Trim().Equals(string.Empty)){
			        _need_item_id = "0";
		        }
		        temp.need_item_id = int.Parse(_need_item_id);
		        string _need_item_num = data[2];
		        if(_need_item_num == null || _need_item_num.Trim().Equals(string.Empty)){
			        _need_item_num = "0";
		        }
		        temp.need_item_num = int.Parse(_need_item_num);
		        // gift_id has no blank-to-zero step. An empty or whitespace cell throws
		        // FormatException, and a null cell throws ArgumentNullException.
		        temp.gift_id = int.Parse(data[3]);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
