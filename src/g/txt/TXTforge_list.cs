/*
 * Fills a TXTforge_list row from a text table: Load builds a callback that parses cells 0 to 4 and
 * 6 as integers, turning blank ones into 0, keeps cell 5 as raw text, and passes the callback to
 * GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTforge_list : GTXT
		{
			public int id;
			public int part;
			public int need_level;
			public int need_gold;
			public int need_equipment_num;
			public string forge_list;
			public int group;
		}

        public static void Load(string path, GTXTStorage storage, TXTforge_list gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTforge_list temp = (TXTforge_list)row;
		        string _id = data[0];
		        // Trim is used only for the blank test; a cell such as " 7 " still parses to 7
		        // because int.Parse's default style allows surrounding whitespace.
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _part = data[1];
		        if(_part == null || _part.Trim().Equals(string.Empty)){
			        _part = "0";
		        }
		        temp.part = int.Parse(_part);
		        string _need_level = data[2];
		        if(_need_level == null || _need_level.Trim().Equals(string.Empty)){
			        _need_level = "0";
		        }
		        temp.need_level = int.Parse(_need_level);
		        string _need_gold = data[3];
		        if(_need_gold == null || _need_gold.Trim().Equals(string.Empty)){
			        _need_gold = "0";
		        }
		        temp.need_gold = int.Parse(_need_gold);
		        string _need_equipment_num = data[4];
		        if(_need_equipment_num == null || _need_equipment_num.Trim().Equals(string.Empty)){
			        _need_equipment_num = "0";
		        }
		        temp.need_equipment_num = int.Parse(_need_equipment_num);
		        // forge_list is copied as-is, so a null or empty cell stays null or empty.
		        temp.forge_list = data[5];
		        // The group column is optional: a row with only six cells yields group 0 instead
		        // of an IndexOutOfRangeException.
		        string _group = data.Length > 6 ? data[6] : null;
		        if(_group == null || _group.Trim().Equals(string.Empty)){
			        _group = "0";
		        }
		        temp.group = int.Parse(_group);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
