/*
 * Fills a TXTfiendmarket row from a text table by handing GTXTStorage.ReadTXT a callback that
 * parses cells 0 to 4, in order, as integers.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTfiendmarket : GTXT
		{
			public int id;
			public int item_id;
			public int item_num;
			public int cost_item_id;
			public int cost_num;
		}

		public static void Load(string path, GTXTStorage storage, TXTfiendmarket gtxt)
		{
			ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
			{
				TXTfiendmarket temp = (TXTfiendmarket)row;
				// There is no blank default here: every cell must hold an integer, and a null cell
				// throws ArgumentNullException while an empty one throws FormatException.
				temp.id = int.Parse(data[0]);
				temp.item_id = int.Parse(data[1]);
				temp.item_num = int.Parse(data[2]);
				temp.cost_item_id = int.Parse(data[3]);
				temp.cost_num = int.Parse(data[4]);
			};
			GTXTStorage.ReadTXT(path, storage, gtxt, execute);
		}
	}
}
