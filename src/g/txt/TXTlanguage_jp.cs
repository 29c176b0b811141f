/*
 * Holds one row of the jp language table: a locid string paired with its value string.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTlanguage_jp : GTXT
		{
			public string locid;
			public string value;
		}
	}
}
