/*
 * Defines a two-integer rank row and its Load overload. The delegate reads id from data[0] and
 * rank_min from data[1], turning null or blank cells into 0 before int.Parse. It then passes the
 * delegate to GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTcollectionrank : GTXT
		{
			public int id;
			public int rank_min;
		}

        public static void Load(string path, GTXTStorage storage, TXTcollectionrank gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The cast fails with InvalidCastException unless the row is a TXTcollectionrank.
                TXTcollectionrank temp = (TXTcollectionrank)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _rank_min = data[1];
		        if(_rank_min == null || _rank_min.Trim().Equals(string.Empty)){
			        _rank_min = "0";
		        }
		        // A blank rank_min cell yields 0, the same as writing "0".
		        temp.rank_min = int.Parse(_rank_min);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
