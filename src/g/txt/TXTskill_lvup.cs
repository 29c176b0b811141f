/*
 * Declares the skill_lvup row and its loader. The delegate parses cell 0 into lv and cell 1 into
 * point, and ReadTXT receives it with the path and storage.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTskill_lvup : GTXT
		{
			public int lv;
			public int point;
		}

        public static void Load(string path, GTXTStorage storage, TXTskill_lvup gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTskill_lvup temp = (TXTskill_lvup)row;
		        string _lv = data[0];
		        // Blank or null cells read as 0, but other non-numeric text still makes int.Parse
		        // throw.
		        if(_lv == null || _lv.Trim().Equals(string.Empty)){
			        _lv = "0";
		        }
		        temp.lv = int.Parse(_lv);
		        string _point = data[1];
		        if(_point == null || _point.Trim().Equals(string.Empty)){
			        _point = "0";
		        }
		        temp.point = int.Parse(_point);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
