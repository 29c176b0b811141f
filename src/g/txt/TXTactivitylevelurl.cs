/*
 * Loads the activity level url table: each row's first three cells become group, need_time and url
 * by position, whatever the header names say. A blank number cell reads as 0, and a row with fewer
 * than three cells throws IndexOutOfRangeException.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTactivitylevelurl : GTXT
		{
			public int group;
			public int need_time;
			public string url;
		}

        public static void Load(string path, GTXTStorage storage, TXTactivitylevelurl gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTactivitylevelurl temp = (TXTactivitylevelurl)row;
		        string _group = data[0];
		        if(_group == null || _group.Trim().Equals(string.Empty)){
			        _group = "0";
		        }
		        temp.group = int.Parse(_group);
		        string _need_time = data[1];
		        if(_need_time == null || _need_time.Trim().Equals(string.Empty)){
			        _need_time = "0";
		        }
		        temp.need_time = int.Parse(_need_time);
		        temp.url = data[2];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
