/*
 * Fills a TXTmarketmanager row from a text table: Load's callback parses id, store_type and
 * unlock_level as integers, with blank cells read as 0, keeps open_time and close_time as raw
 * strings, and is passed to GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTmarketmanager : GTXT
		{
			public int id;
			public int store_type;
			public string open_time;
			public string close_time;
			public int unlock_level;
		}

        public static void Load(string path, GTXTStorage storage, TXTmarketmanager gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTmarketmanager temp = (TXTmarketmanager)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _store_type = data[1];
		        if(_store_type == null || _store_type.Trim().Equals(string.Empty)){
			        _store_type = "0";
		        }
		        temp.store_type = int.Parse(_store_type);
		        // open_time and close_time (cells 2 and 3) are not parsed, so their format is not
		        // checked at this point.
		        temp.open_time = data[2];
		        temp.close_time = data[3];
		        string _unlock_level = data[4];
		        if(_unlock_level == null || _unlock_level.Trim().Equals(string.Empty)){
			        _unlock_level = "0";
		        }
		        temp.unlock_level = int.Parse(_unlock_level);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
