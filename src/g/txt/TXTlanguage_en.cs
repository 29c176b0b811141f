/*
 * Holds one row of the en language table: a locid string paired with its value string.
 */
namespace g.txt
{
	public abstract partial class TXTFactory
	{
		public class TXTlanguage_en : GTXT
		{
			public string locid;
			public string value;
		}
	}
}
