/*
 * Defines a two-integer row type and its Load overload. Load builds a delegate that reads data[0]
 * and data[1] into the row, with null or blank cells counting as 0, and passes it to
 * GTXTStorage.ReadTXT with path, storage and the gtxt instance.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTai : GTXT
		{
			public int id;
			public int ai_type;
		}

        public static void Load(string path, GTXTStorage storage, TXTai gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The cast throws InvalidCastException unless ReadTXT passes a TXTai.
                TXTai temp = (TXTai)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        // int.Parse accepts surrounding whitespace by default, so " 7 " gives 7, while
		        // text such as "x" throws FormatException.
		        temp.id = int.Parse(_id);
		        string _ai_type = data[1];
		        if(_ai_type == null || _ai_type.Trim().Equals(string.Empty)){
			        _ai_type = "0";
		        }
		        temp.ai_type = int.Parse(_ai_type);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
