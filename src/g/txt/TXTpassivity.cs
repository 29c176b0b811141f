/*
 * Fills a TXTpassivity row from a ten-column text table: Load's callback copies name and
 * description as text, parses the other eight cells as integers with blank cells read as 0, and is
 * passed with path, storage and gtxt to GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTpassivity : GTXT
		{
			public int id;
			public string name;
			public string description;
			public int buff_type;
			public int rate;
			public int rate_hero;
			public int turns;
			public int x;
			public int y;
			public int z;
		}

        public static void Load(string path, GTXTStorage storage, TXTpassivity gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // row must be a TXTpassivity or the cast throws InvalidCastException.
                TXTpassivity temp = (TXTpassivity)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        temp.name = data[1];
		        temp.description = data[2];
		        string _buff_type = data[3];
		        if(_buff_type == null || _buff_type.Trim().Equals(string.Empty)){
			        _buff_type = "0";
		        }
		        temp.buff_type = int.Parse(_buff_type);
		        // rate and rate_hero come from cells 4 and 5; no range check follows, so any int
		        // value is kept.
		        string _rate = data[4];
		        if(_rate == null || _rate.Trim().Equals(string.Empty)){
			        _rate = "0";
		        }
		        temp.rate = int.Parse(_rate);
		        string _rate_hero = data[5];
		        if(_rate_hero == null || _rate_hero.Trim().Equals(string.Empty)){
			        _rate_hero = "0";
		        }
		        temp.rate_hero = int.Parse(_rate_hero);
		        string _turns = data[6];
		        if(_turns == null || _turns.Trim().Equals(string.Empty)){
			        _turns = "0";
		        }
		        temp.turns = int.Parse(_turns);
		        // x, y and z are cells 7 to 9; an empty y cell gives y = 0 while x and z keep
		        // their own parsed values.
		        string _x = data[7];
		        if(_x == null || _x.Trim().Equals(string.Empty)){
			        _x = "0";
		        }
		        temp.x = int.Parse(_x);
		        string _y = data[8];
		        if(_y == null || _y.Trim().Equals(string.Empty)){
			        _y = "0";
		        }
		        temp.y = int.Parse(_y);
		        // Cell 9 is the last read, so the row needs at least ten cells.
		        string _z = data[9];
		        if(_z == null || _z.Trim().Equals(string.Empty)){
			        _z = "0";
		        }
		        temp.z = int.Parse(_z);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
