/*
 * Holds one help_content table row; its short category_id has the same type as
 * TXThelp_category.id.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXThelp_content : GTXT
		{
			public int id;
			public short category_id;
			public string title;
			public string text;
		}
	}
}
