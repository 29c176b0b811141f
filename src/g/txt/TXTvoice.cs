/*
 * Declares the voice row and its loader. The delegate parses cells 0 to 2 into id, character_id
 * and cast_event and copies cell 3 into voice, and ReadTXT receives it with the path and storage.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTvoice : GTXT
		{
			public int id;
			public int character_id;
			public int cast_event;
			public string voice;
		}

        public static void Load(string path, GTXTStorage storage, TXTvoice gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTvoice temp = (TXTvoice)row;
		        string _id = data[0];
		        // Each int cell that is null or only whitespace reads as 0, so a cell of two
		        // spaces gives id 0.
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _character_id = data[1];
		        if(_character_id == null || _character_id.Trim().Equals(string.Empty)){
			        _character_id = "0";
		        }
		        temp.character_id = int.Parse(_character_id);
		        string _cast_event = data[2];
		        if(_cast_event == null || _cast_event.Trim().Equals(string.Empty)){
			        _cast_event = "0";
		        }
		        temp.cast_event = int.Parse(_cast_event);
		        temp.voice = data[3];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
