/*
 * Fills a TXTformula row from a text table: a callback given to GTXTStorage.ReadTXT keeps id and
 * formula as the raw strings in cells 0 and 1, with no parsing or blank defaults.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTformula : GTXT
		{
			public string id;
			public string formula;
		}

        public static void Load(string path, GTXTStorage storage, TXTformula gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTformula temp = (TXTformula)row;
		        temp.id = data[0];
		        temp.formula = data[1];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }
	}
}
