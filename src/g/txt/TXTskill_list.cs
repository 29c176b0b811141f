/*
 * Declares the skill_list row and its loader. The delegate fills one row, with cells 0 to 2 as
 * strings and cell 3 as hitted, and ReadTXT is given the delegate, path and storage.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTskill_list : GTXT
		{
			public string id;
			public string effect;
			public string sound;
			public int hitted;
		}

        public static void Load(string path, GTXTStorage storage, TXTskill_list gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTskill_list temp = (TXTskill_list)row;
		        temp.id = data[0];
		        temp.effect = data[1];
		        temp.sound = data[2];
		        string _hitted = data[3];
		        // A null or blank cell becomes 0, because int.Parse throws on empty text.
		        if(_hitted == null || _hitted.Trim().Equals(string.Empty)){
			        _hitted = "0";
		        }
		        temp.hitted = int.Parse(_hitted);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
