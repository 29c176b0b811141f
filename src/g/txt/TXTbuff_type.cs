/*
 * Defines the buff-type row and its Load overload. The delegate walks data[0] to data[9] in field
 * order. It keeps name, work, gen and dis as raw strings. It parses effect_type and buff_effect as
 * short and the remaining cells as int, mapping null or blank numeric cells to 0 first. It then
 * passes everything to GTXTStorage.ReadTXT.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTbuff_type : GTXT
		{
			public int id;
			public string name;
			public short effect_type;
			public short buff_effect;
			public string work;
			public string gen;
			public string dis;
			public int overlay;
			public int attr;
			public int trigger;
		}

        public static void Load(string path, GTXTStorage storage, TXTbuff_type gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // Throws InvalidCastException if the row is not a TXTbuff_type.
                TXTbuff_type temp = (TXTbuff_type)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        temp.name = data[1];
		        string _effect_type = data[2];
		        if(_effect_type == null || _effect_type.Trim().Equals(string.Empty)){
			        _effect_type = "0";
		        }
		        // short.Parse limits effect_type to -32768..32767. A cell of "40000" throws
		        // OverflowException instead of wrapping.
		        temp.effect_type = short.Parse(_effect_type);
		        string _buff_effect = data[3];
		        if(_buff_effect == null || _buff_effect.Trim().Equals(string.Empty)){
			        _buff_effect = "0";
		        }
		        temp.buff_effect = short.Parse(_buff_effect);
		        // work, gen and dis (data[4] to data[6]) are stored untouched, with no null
		        // default and no trimming.
		        temp.work = data[4];
		        temp.gen = data[5];
		        temp.dis = data[6];
		        string _overlay = data[7];
		        if(_overlay == null || _overlay.Trim().Equals(string.Empty)){
			        _overlay = "0";
		        }
		        temp.overlay = int.Parse(_overlay);
		        string _attr = data[8];
		        if(_attr == null || _attr.Trim().Equals(string.Empty)){
			        _attr = "0";
		        }
		        temp.attr = int.Parse(_attr);
		        string _trigger = data[9];
		        if(_trigger == null || _trigger.Trim().Equals(string.Empty)){
			        _trigger = "0";
		        }
		        // data[9] is the last index read, so every row needs at least ten cells.
		        temp.trigger = int.Parse(_trigger);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
