/*
 * Fills a TXTeventmanager row from a text table: Load builds a callback that reads cells 0 to 2 by
 * position and passes it, with path, storage and gtxt, to GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTeventmanager : GTXT
		{
			public int id;
			public string event_start_time;
			public string event_end_time;
		}

        public static void Load(string path, GTXTStorage storage, TXTeventmanager gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTeventmanager temp = (TXTeventmanager)row;
		        string _id = data[0];
		        // A null or blank id cell becomes 0 rather than making int.Parse throw; the two
		        // time cells are kept as raw strings.
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        temp.event_start_time = data[1];
		        temp.event_end_time = data[2];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
