/*
 * Declares the story row and its loader. The delegate reads ten cells in order into id, text,
 * npc_voice, sound_effect, l_role, m_role, r_role, fadein, fadeout and face. ReadTXT then receives
 * the delegate with the path and storage.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTstory : GTXT
		{
			public int id;
			public string text;
			public string npc_voice;
			public string sound_effect;
			public int l_role;
			public int m_role;
			public int r_role;
			public string fadein;
			public string fadeout;
			public bool face;
		}

        public static void Load(string path, GTXTStorage storage, TXTstory gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTstory temp = (TXTstory)row;
		        string _id = data[0];
		        // Like every int cell here, a null or blank id becomes 0, so int.Parse never sees
		        // empty text.
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        temp.text = data[1];
		        temp.npc_voice = data[2];
		        temp.sound_effect = data[3];
		        string _l_role = data[4];
		        if(_l_role == null || _l_role.Trim().Equals(string.Empty)){
			        _l_role = "0";
		        }
		        temp.l_role = int.Parse(_l_role);
		        string _m_role = data[5];
		        if(_m_role == null || _m_role.Trim().Equals(string.Empty)){
			        _m_role = "0";
		        }
		        temp.m_role = int.Parse(_m_role);
		        string _r_role = data[6];
		        if(_r_role == null || _r_role.Trim().Equals(string.Empty)){
			        _r_role = "0";
		        }
		        temp.r_role = int.Parse(_r_role);
		        temp.fadein = data[7];
		        temp.fadeout = data[8];
		        // Only the exact texts 1, TRUE and true give true; True, yes or a blank cell give
		        // false.
		        bool _face = (data[9].Equals("1") || data[9].Equals("TRUE") || data[9].Equals("true"));
		        temp.face = _face;
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
