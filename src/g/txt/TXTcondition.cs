/*
 * Defines a row holding an integer id and a description string, and the Load overload that fills
 * it through GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTcondition : GTXT
		{
			public int id;
			public string description;
		}

        public static void Load(string path, GTXTStorage storage, TXTcondition gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTcondition temp = (TXTcondition)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        // A null or blank id becomes 0 rather than throwing.
		        temp.id = int.Parse(_id);
		        // description is copied as is, so null or whitespace cells are kept unchanged.
		        temp.description = data[1];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
