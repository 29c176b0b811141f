/*
 * Holds one help_category table row: a short id and its display text.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXThelp_category : GTXT
		{
			public short id;
			public string text;
		}
	}
}
