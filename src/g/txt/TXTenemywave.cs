/*
 * Defines an enemy-wave row with an id and six enemy slots, and the Load overload that fills it.
 * The delegate reads data[0] into id and data[1] to data[6] into enemy_1 to enemy_6. A null or
 * whitespace cell becomes 0 before int.Parse. The delegate goes to GTXTStorage.ReadTXT with path,
 * storage and gtxt.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTenemywave : GTXT
		{
			public int id;
			public int enemy_1;
			public int enemy_2;
			public int enemy_3;
			public int enemy_4;
			public int enemy_5;
			public int enemy_6;
		}

        public static void Load(string path, GTXTStorage storage, TXTenemywave gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // Throws InvalidCastException unless the row is a TXTenemywave.
                TXTenemywave temp = (TXTenemywave)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        // enemy_n is read from data[n], so enemy_1 is data[1] and enemy_6 is data[6].
		        string _enemy_1 = data[1];
		        // An empty slot cell becomes 0, the same as an explicit "0".
		        if(_enemy_1 == null || _enemy_1.Trim().Equals(string.Empty)){
			        _enemy_1 = "0";
		        }
		        temp.enemy_1 = int.Parse(_enemy_1);
		        string _enemy_2 = data[2];
		        if(_enemy_2 == null || _enemy_2.Trim().Equals(string.Empty)){
			        _enemy_2 = "0";
		        }
		        temp.enemy_2 = int.Parse(_enemy_2);
		        string _enemy_3 = data[3];
		        if(_enemy_3 == null || _enemy_3.Trim().Equals(string.Empty)){
			        _enemy_3 = "0";
		        }
		        temp.enemy_3 = int.Parse(_enemy_3);
		        string _enemy_4 = data[4];
		        if(_enemy_4 == null || _enemy_4.Trim().Equals(string.Empty)){
			        _enemy_4 = "0";
		        }
		        temp.enemy_4 = int.Parse(_enemy_4);
		        string _enemy_5 = data[5];
		        if(_enemy_5 == null || _enemy_5.Trim().Equals(string.Empty)){
			        _enemy_5 = "0";
		        }
		        temp.enemy_5 = int.Parse(_enemy_5);
		        string _enemy_6 = data[6];
		        if(_enemy_6 == null || _enemy_6.Trim().Equals(string.Empty)){
			        _enemy_6 = "0";
		        }
		        // data[6] is the last index read, so rows need at least seven cells. Non-numeric
		        // text throws FormatException.
		        temp.enemy_6 = int.Parse(_enemy_6);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
