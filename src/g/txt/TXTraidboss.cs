/*
 * Fills a TXTraidboss row from a text table via a callback given to GTXTStorage.ReadTXT: id, group
 * and enemywave_id default to 0 when blank, name stays text, and lv and cost are parsed directly.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTraidboss : GTXT
		{
			public int id;
			public string name;
			public int group;
			public int enemywave_id;
			public int lv;
			public int cost;
		}

        public static void Load(string path, GTXTStorage storage, TXTraidboss gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTraidboss temp = (TXTraidboss)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        temp.name = data[1];
		        string _group = data[2];
		        if(_group == null || _group.Trim().Equals(string.Empty)){
			        _group = "0";
		        }
		        temp.group = int.Parse(_group);
		        string _enemywave_id = data[3];
		        if(_enemywave_id == null || _enemywave_id.Trim().Equals(string.Empty)){
			        _enemywave_id = "0";
		        }
		        temp.enemywave_id = int.Parse(_enemywave_id);
		        // lv and cost (cells 4 and 5) have no blank default, so a null cell throws
		        // ArgumentNullException and an empty one FormatException.
		        temp.lv = int.Parse(data[4]);
		        temp.cost = int.Parse(data[5]);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
